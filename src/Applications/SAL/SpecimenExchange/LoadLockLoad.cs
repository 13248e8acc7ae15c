/*
 * A load-lock load action: an asynchronous hinted action that only forwards its start-notification
 * callback to its base.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockLoad : ActionAsyncWithHint, ILoadLockLoad
    {
        public LoadLockLoad(Action startNotification)
            : base(startNotification)
        {
        }
    }
}
