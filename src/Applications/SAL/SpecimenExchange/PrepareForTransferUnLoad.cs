/*
 * A hinted action for preparing an unload transfer. It passes its start callback and the hint
 * "PrepareForTransferUnLoad" to the base and is startable from construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{  
    public class PrepareForTransferUnLoad : ActionWithHint, IPrepareForTransferUnLoad
    {
        public PrepareForTransferUnLoad(Action startNotification)
            : base(startNotification, "PrepareForTransferUnLoad")
        {
            this.SetIsStartable(true);
        }
    }
}
