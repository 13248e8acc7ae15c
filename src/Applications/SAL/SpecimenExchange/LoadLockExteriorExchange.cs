/*
 * Packages five callbacks as the prepare and complete actions for load and unload transfers plus
 * an initialize action, exposing each through its interface type. LoadLockExteriorExchange adds
 * the wafer exterior-exchange interface to this behaviour without new members.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockInteriorExteriorExchange : IsAvailableWithHint
    {
        PrepareForTransferLoad prepareForTransferLoad;
        TransferCompleteLoad transferCompleteLoad;
        PrepareForTransferUnLoad prepareForTransferUnLoad;
        TransferCompleteUnLoad transferCompleteUnLoad;

        ActionDefault init;

        public LoadLockInteriorExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action transferCompleteUnload, Action initialize)
        {
            this.prepareForTransferLoad = new PrepareForTransferLoad(prepTransferLoad);
            this.transferCompleteLoad = new TransferCompleteLoad(transferCompleteLoad);
            this.prepareForTransferUnLoad = new PrepareForTransferUnLoad(prepTransferUnload);
            this.transferCompleteUnLoad = new TransferCompleteUnLoad(transferCompleteUnload);
            // Only the initialize action is made startable here; the four transfer actions keep
            // whatever startable state their own constructors give them.
            this.init = new ActionDefault(initialize);

            this.init.SetIsStartable(true);
        }

        public IPrepareForTransferLoad PrepareForTransferLoad
        {
            get { return prepareForTransferLoad; }
        }

        public IPrepareForTransferUnLoad PrepareForTransferUnLoad
        {
            get { return prepareForTransferUnLoad; }
        }

        public ITransferCompleteLoad TransferCompleteLoad
        {
            get { return transferCompleteLoad; }
        }

        public ITransferCompleteUnLoad TransferCompleteUnLoad
        {
            get { return transferCompleteUnLoad; }
        }

        public IAction Initialize
        {
            get { return init; }
        }
    }

    /// <summary>
    /// Adds IExteriorExchangeWafer on top of the base class; all behaviour comes from the base and
    /// the callbacks handed to it.
    /// </summary>
    public class LoadLockExteriorExchange : LoadLockInteriorExteriorExchange, IExteriorExchangeWafer
    {
        public LoadLockExteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action transferCompleteUnload, Action initialize)
            : base(prepTransferLoad, transferCompleteLoad, prepTransferUnload, transferCompleteUnload, initialize)
        {
        }
    }
}
