/*
 * A hinted action for preparing a load transfer. It passes its start callback and the hint
 * "PrepareForTransferLoad" to the base and is startable from construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{ 
    public class PrepareForTransferLoad : ActionWithHint, IPrepareForTransferLoad
    {
        public PrepareForTransferLoad(Action startNotification) : base(startNotification, "PrepareForTransferLoad")
        {
            this.SetIsStartable(true);
        }
    }
}
