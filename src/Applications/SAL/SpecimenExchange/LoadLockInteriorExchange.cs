/*
 * Wraps the clamp-arm extend and retract actions and the arm-extended flag on top of the
 * load/unload preparation and completion actions handled by the base class. The constructor forces
 * the flag to false and makes Extend startable. It then subscribes to the flag, so each later
 * change of the flag decides which of the two clamp actions may start.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockInteriorExchange : LoadLockInteriorExteriorExchange, IInteriorExchangeWafer
    {
        #region Private Members

        private ActionDefault extend;
        private ActionDefault retract;
        private ObjectModelParameterBoolean isClampArmExtended;

        #endregion

        #region Constructor

        public LoadLockInteriorExchange(Action prepTransferLoad, Action transferCompleteLoad, Action prepTransferUnload, Action transferCompleteUnload, Action initialize, Action extendClamp, Action retractClamp, ObjectModelParameterBoolean isClampArmExtended)
            : base(prepTransferLoad, transferCompleteLoad, prepTransferUnload, transferCompleteUnload, initialize)
        {
            this.isClampArmExtended = isClampArmExtended;
            // The reset happens before the handler is attached, so this write does not reach
            // ClampArmExtendedActualValueChanged. That is why Extend's startability is set by hand
            // just below.
            isClampArmExtended.ActualValue = false;
            extend = new ActionDefault(extendClamp);
            this.extend.SetIsStartable(true);

            retract = new ActionDefault(retractClamp);

            isClampArmExtended.ActualValueChanged += new EventHandler<Rendario.EventArgs<bool>>(ClampArmExtendedActualValueChanged);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Keeps the two clamp actions exclusive. Data true (extended) leaves only Retract
        /// startable, and false leaves only Extend startable.
        /// </summary>
        private void ClampArmExtendedActualValueChanged(object sender, Rendario.EventArgs<bool> e)
        {
            extend.SetIsStartable(!e.Data);
            retract.SetIsStartable(e.Data);
        }

        #endregion
        #region IWaferClamp Members

        public IAction Extend
        {
            get { return extend; }
        }

        public IAction Retract
        {
            get { return retract; }
        }

        /// <summary>
        /// Returns the same parameter object given to the constructor, so listeners here see the
        /// same changes that drive the startability toggling.
        /// </summary>
        public IActualValue<bool> IsExtended
        {
            get { return isClampArmExtended; }
        }

        #endregion
    }
}
