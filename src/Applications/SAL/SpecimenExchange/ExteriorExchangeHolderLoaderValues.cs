/*
 * Holds simulated state values for the holder-loader exchange: the exterior exchange state, holder
 * presence on the arm (with a target value and a controllable flag), and holder presence on the
 * stage. Each value raises its change event on every assignment, even when the new value equals
 * the old one, and passes the new value in the event args. Each class reports IsAvailable as true.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// Serializable container for the exterior exchange device state, starting from the value
    /// passed to the constructor.
    /// </summary>
    [Serializable]
    internal class ExternalExchangeState : IExternalExchangeState
    {
        /// <summary>
        /// The public field and the ActualValueChanged accessors below add to the same delegate, so
        /// handlers attached under either name fire together.
        /// </summary>
        public event EventHandler<EventArgs<LoadlockExternalExchangeDeviceState>> actualValueChanged;

        LoadlockExternalExchangeDeviceState ExternalExchangeStateActualValue;

        public ExternalExchangeState(LoadlockExternalExchangeDeviceState initialExchangeState)
        {
            ExternalExchangeStateActualValue = initialExchangeState;
        }

        public LoadlockExternalExchangeDeviceState ActualValue
        {
            get { return ExternalExchangeStateActualValue; }
            // The value is stored before the event is raised, so handlers that read ActualValue
            // see the new state; with no subscribers the null check skips raising.
            set
            {
                ExternalExchangeStateActualValue = value;
                if (actualValueChanged != null)
                {
                    actualValueChanged(this, new EventArgs<LoadlockExternalExchangeDeviceState>(ExternalExchangeStateActualValue));
                }
            }
        }

        public event EventHandler<EventArgs<LoadlockExternalExchangeDeviceState>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }

        #region IIsAvailable

        public bool IsAvailable
        {
            get { return true; }
        }

        #endregion
    }

    /// <summary>
    /// Tracks holder presence on the arm, where the target value drives the actual value; both
    /// start equal to the constructor argument.
    /// </summary>
    [Serializable]
    internal class HolderOnArm : IHolderOnArm
    {
        /// <summary>
        /// Controllable starts as true; only assigning IsControllable changes it and raises
        /// ControllableChanged.
        /// </summary>
        private bool HolderOnArmStatusIsControllableValue = true;
        private TransferObjectPresence HolderOnArmStatusActualValue;
        private TransferObjectPresence HolderOnArmStatusTargetValue;
        public event EventHandler<EventArgs<TransferObjectPresence>> actualValueChanged;
        public event EventHandler<EventArgs<TransferObjectPresence>> targetValueChanged;
        public event EventHandler<EventArgs<bool>> controllableChanged;

        public HolderOnArm(TransferObjectPresence initialPresenceState)
        {
            this.HolderOnArmStatusActualValue = initialPresenceState;
            this.HolderOnArmStatusTargetValue = initialPresenceState;
        }

        public TransferObjectPresence ActualValue
        {
            get { return HolderOnArmStatusActualValue; }
            set
            {
                HolderOnArmStatusActualValue = value;
                if (actualValueChanged != null)
                {
                    actualValueChanged(this, new EventArgs<TransferObjectPresence>(HolderOnArmStatusActualValue));
                }
            }
        }

        public TransferObjectPresence TargetValue
        {
            get { return HolderOnArmStatusTargetValue; }
            // Setting the target raises TargetValueChanged and then assigns ActualValue, which
            // raises ActualValueChanged, so one assignment fires two events in that order and
            // actual always ends equal to target.
            set 
            { 
                HolderOnArmStatusTargetValue = value;
                if (targetValueChanged != null)
                {
                    targetValueChanged(this, new EventArgs<TransferObjectPresence>(HolderOnArmStatusTargetValue));
                }
                ActualValue = value;
            }
        }

        public event EventHandler<EventArgs<TransferObjectPresence>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }

        public event EventHandler<EventArgs<TransferObjectPresence>> TargetValueChanged
        {
            add { targetValueChanged += value; }
            remove { targetValueChanged -= value; }
        }

        #region IControllable

        public bool IsControllable
        {
            get
            {
                return HolderOnArmStatusIsControllableValue;
            }
            set
            {
                HolderOnArmStatusIsControllableValue = value;
                if (controllableChanged != null)
                {
                    controllableChanged(this, new EventArgs<bool>(HolderOnArmStatusIsControllableValue));
                }
            }
        }

        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { controllableChanged += value; }
            remove { controllableChanged -= value; }
        }

        #endregion

        #region IIsAvailable

        public bool IsAvailable
        {
            get { return true; }
        }

        #endregion
    }

    /// <summary>
    /// Tracks holder presence on the stage; it has only an actual value, which callers assign
    /// directly.
    /// </summary>
    [Serializable]
    internal class HolderOnStage : IHolderOnStage
    {
        TransferObjectPresence HolderOnStageStatusActualValue;
        public event EventHandler<EventArgs<TransferObjectPresence>> actualValueChanged;

        public HolderOnStage(TransferObjectPresence initialPresenceState)
        {
            this.HolderOnStageStatusActualValue = initialPresenceState;
        }

        public TransferObjectPresence ActualValue
        {
            get { return HolderOnStageStatusActualValue; }
            set
            {
                HolderOnStageStatusActualValue = value;
                if (actualValueChanged != null)
                {
                    actualValueChanged(this, new EventArgs<TransferObjectPresence>(HolderOnStageStatusActualValue));
                }
            }
        }

        public event EventHandler<EventArgs<TransferObjectPresence>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }

        #region IIsAvailable

        public bool IsAvailable
        {
            get { return true; }
        }

        #endregion
    }
}
