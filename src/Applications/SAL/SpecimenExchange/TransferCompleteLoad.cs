/*
 * A hinted action marking a completed load transfer. It passes its start callback and the hint
 * "TransferCompleteLoad" to the base and is startable from construction.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{  
    public class TransferCompleteLoad : ActionWithHint, ITransferCompleteLoad
    {
        public TransferCompleteLoad(Action startNotification)
            : base(startNotification, "TransferCompleteLoad")
        {
            this.SetIsStartable(true);
        }

    }
}
