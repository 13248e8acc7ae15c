/*
 * A load-lock unload action: an asynchronous hinted action that only forwards its
 * start-notification callback to its base.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockUnload : ActionAsyncWithHint, ILoadLockUnload
    {
        public LoadLockUnload(Action startNotification)
            : base(startNotification)
        {

        }
    }
}
