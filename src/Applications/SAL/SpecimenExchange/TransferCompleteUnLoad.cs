/*
 * A hinted action marking a completed unload transfer. It passes its start callback and the hint
 * "TransferCompleteUnLoad" to the base and is startable from construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{  
    public class TransferCompleteUnLoad : ActionWithHint, ITransferCompleteUnLoad
    {
        public TransferCompleteUnLoad(Action startNotification)
            : base(startNotification, "TransferCompleteUnLoad")
        {
            this.SetIsStartable(true);
        }

    }
}
