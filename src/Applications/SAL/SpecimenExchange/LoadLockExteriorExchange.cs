using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockInteriorExteriorExchange : IsAvailableWithHint
    {
        PrepareForTransferLoad pftl;
        TransferCompleteLoad tcl;
        PrepareForTransferUnLoad pftul;
        TransferCompleteUnLoad tcul;

        ActionDefault init;

        public LoadLockInteriorExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action tranferCompleteUnload, Action initialize)
        {
            this.pftl = new PrepareForTransferLoad(prepTransferLoad);
            this.tcl = new TransferCompleteLoad(transferCompleteLoad);
            this.pftul = new PrepareForTransferUnLoad(prepTransferUnload);
            this.tcul = new TransferCompleteUnLoad(tranferCompleteUnload);
            this.init = new ActionDefault(initialize);

            this.init.SetIsStartable(true);
        }

        public IPrepareForTransferLoad PrepareForTransferLoad
        {
            get { return pftl; }
        }

        public IPrepareForTransferUnLoad PrepareForTransferUnLoad
        {
            get { return pftul; }
        }

        public ITransferCompleteLoad TransferCompleteLoad
        {
            get { return tcl; }
        }

        public ITransferCompleteUnLoad TransferCompleteUnLoad
        {
            get { return tcul; }
        }

        public IAction Initialize
        {
            get { return init; }
        }
    }

    public class LoadLockExteriorExchange : LoadLockInteriorExteriorExchange, IExteriorExchangeWafer
    {
        public LoadLockExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action tranferCompleteUnload, Action initialize)
            : base(prepTransferLoad, transferCompleteLoad, prepTransferUnload, tranferCompleteUnload, initialize)
        {
        }
    }
}
