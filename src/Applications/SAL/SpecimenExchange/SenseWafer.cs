/*
 * Groups the wafer-presence sensors for the upper slot, lower slot, stage and internal robot. Each
 * is a SenseState value that starts as NotPresent. Each sensor sits inside a SalProxyHelper. The
 * public properties hand out its Proxy interface, and the internal *Sim properties expose the
 * concrete instance so code in this assembly can drive the values. The slot sensors exist only for
 * the Equipment_FrontEnd_Module loader type.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class SenseWafer : IsAvailableDefault, ISenseWafer
    {
        #region Private Members

        private SalProxyHelper<SenseWaferUpperSlot, ISenseWaferUpperSlot> upperSlotProxy;
        private SalProxyHelper<SenseWaferLowerSlot, ISenseWaferLowerSlot> lowerSlotProxy;
        private SalProxyHelper<SenseWaferStage, ISenseWaferStage> waferStageProxy;
        private SalProxyHelper<SenseWaferInternalRobot, ISenseWaferInternalRobot> internalRobotProxy;

        #endregion

        #region Constructor

        public SenseWafer(SpecimenExchangeMechanism loaderType)
        {            
            // Any other loader type leaves both slot helpers null. UpperSlot and LowerSlot then
            // report null.
            if (SpecimenExchangeMechanism.Equipment_FrontEnd_Module == loaderType)
            {
                this.upperSlotProxy = new SalProxyHelper<SenseWaferUpperSlot, ISenseWaferUpperSlot>(new SenseWaferUpperSlot());
                this.lowerSlotProxy = new SalProxyHelper<SenseWaferLowerSlot, ISenseWaferLowerSlot>(new SenseWaferLowerSlot());
            }

            // The stage and internal-robot sensors are created for every loader type.
            this.waferStageProxy = new SalProxyHelper<SenseWaferStage, ISenseWaferStage>(new SenseWaferStage());
            this.internalRobotProxy = new SalProxyHelper<SenseWaferInternalRobot, ISenseWaferInternalRobot>(new SenseWaferInternalRobot());
        }
        #endregion
        #region ISenseSystemArmWaferDevice Members

        public ISenseWaferUpperSlot UpperSlot
        {
            get { return upperSlotProxy == null ? null : upperSlotProxy.Proxy; }
        }

        public ISenseWaferLowerSlot LowerSlot
        {
            get { return lowerSlotProxy == null ? null : lowerSlotProxy.Proxy; }
        }

        public ISenseWaferStage Stage
        {
            get { return waferStageProxy.Proxy; }
        }

        public ISenseWaferInternalRobot InternalRobot
        {
            get { return internalRobotProxy.Proxy; }
        }
        #endregion
        #region ISenseSystemArmWaferDevice Extension

        /// <summary>
        /// Usable only when the loader type was Equipment_FrontEnd_Module, since the helper is null
        /// otherwise. The same applies to LowerSlotSim.
        /// </summary>
        internal ActualValueDefault<SenseState> UpperSlotSim
        {
            get { return upperSlotProxy.ClassInstance; }
        }

        internal ActualValueDefault<SenseState> LowerSlotSim
        {
            get { return lowerSlotProxy.ClassInstance; }
        }

        /// <summary>
        /// The stage and internal-robot helpers always exist, so these two Sim accessors work for
        /// every loader type.
        /// </summary>
        internal ActualValueDefault<SenseState> StageSim
        {
            get { return waferStageProxy.ClassInstance; }
        }

        internal ActualValueDefault<SenseState> InternalRobotSim
        {
            get { return internalRobotProxy.ClassInstance; }
        }
        #endregion
    }
}
