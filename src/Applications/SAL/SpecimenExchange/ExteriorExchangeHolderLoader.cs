/*
 * Simulates the outer exchange of a specimen holder. It keeps presence states for the holder on
 * the arm and on the stage, plus the exchange device state, and exposes them through read-only
 * interface properties. The constructor hands its caller two delegates that move the holder
 * between arm and stage. Changes to the arm's actual presence are reported through the
 * content-changed callback.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class ExteriorExchangeInitialize : ActionWithHint, IInitialize
    {
        public ExteriorExchangeInitialize(Action startNotification)
            : base(startNotification, "ExteriorExchangeInitialize")
        {
            SetIsStartable(true);
        }
    }

    public class ExteriorExchangeHolderLoader : IsAvailableWithHint, IExternalExchangeHolderLoader
    {
        Action contentChanged;
        private ExteriorExchangeInitialize initialize;

        /// <summary>
        /// Both positions start Absent and the device starts InAtmosphere, so no holder is loaded
        /// at construction.
        /// </summary>
        HolderOnArm holderOnArm = new HolderOnArm(TransferObjectPresence.Absent);
        HolderOnStage holderOnStage = new HolderOnStage(TransferObjectPresence.Absent);

        ExternalExchangeState exteriorExchangeState = new ExternalExchangeState(LoadlockExternalExchangeDeviceState.InAtmosphere);

        HolderInquiry holderInquiry = new HolderInquiry();

        public ExteriorExchangeHolderLoader(Action contentChanged, out Action simSetLoad, out Action simSetUnload, Action initialize)
        {
            if (contentChanged == null)
            {
                throw new ArgumentNullException("contentChanged must not be null");
            }

            // The caller receives the simulation steps as delegates and can trigger load or unload
            // without the public interface exposing them.
            simSetLoad = SimSetLoad;
            simSetUnload = SimSetUnload;
            this.contentChanged = contentChanged;
            this.initialize = new ExteriorExchangeInitialize(initialize);
            // Only the arm's actual value is observed, so stage or exchange-state changes alone
            // never call contentChanged.
            this.holderOnArm.ActualValueChanged += HolderOnArmActualValueChanged;
        }

        void HolderOnArmActualValueChanged(object sender, EventArgs<TransferObjectPresence> eventArg)
        {
            contentChanged();
        }

        internal void SimSetLoad()
        {
            // The arm's presence is copied to the stage before the arm is cleared; reversing the
            // order would copy Absent. Example: arm Present gives stage Present, arm Absent,
            // device InLoadlock.
            holderOnStage.ActualValue = holderOnArm.ActualValue;
            holderOnArm.TargetValue = TransferObjectPresence.Absent;
            holderOnArm.ActualValue = TransferObjectPresence.Absent;
            exteriorExchangeState.ActualValue = LoadlockExternalExchangeDeviceState.InLoadlock;
        }

        internal void SimSetUnload()
        {
            // This mirrors the load step: the stage's presence returns to the arm, target first
            // and then actual, before the stage is cleared.
            holderOnArm.TargetValue = holderOnStage.ActualValue;
            holderOnArm.ActualValue = holderOnStage.ActualValue;
            holderOnStage.ActualValue = TransferObjectPresence.Absent;
            exteriorExchangeState.ActualValue = LoadlockExternalExchangeDeviceState.InAtmosphere;
        }

        public IExternalExchangeState ExternalExchangeState
        {
            get { return exteriorExchangeState; }
        }

        public IHolderOnArm HolderOnArm
        {
            get { return holderOnArm; }
        }

        public IHolderOnStage HolderOnStage
        {
            get { return holderOnStage; }
        }

        public IHolderInquiry HolderInquiry
        {
            get { return holderInquiry; }
        }

        public IInitialize Initialize
        {
            get { return initialize; }
        }
    }
}
