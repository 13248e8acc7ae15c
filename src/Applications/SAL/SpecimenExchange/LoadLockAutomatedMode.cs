/*
 * Adds a target value and a controllable flag, each with its own change event, to a writable
 * boolean actual value inherited from ActualValueWritableDefault. Nothing here connects
 * TargetValue to the inherited actual value: setting the target only stores it and notifies
 * subscribers.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class LoadLockAutomatedMode : ActualValueWritableDefault<bool>, ILoadLockAutomatedMode
    {
        bool LoadLockAutomatedModeTargetValue; 
        /// <summary>
        /// The object starts controllable. TargetValue starts false, the default for bool.
        /// </summary>
        bool isControllableValue = true;

        public bool TargetValue 
        {
            get
            {
               return LoadLockAutomatedModeTargetValue;
            }
            set
            {
                LoadLockAutomatedModeTargetValue = value;
                EventHandler<EventArgs<bool>> handler = targetValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<bool>(LoadLockAutomatedModeTargetValue));
            }
        }

        public event EventHandler<EventArgs<bool>> targetValueChanged;
        public event EventHandler<EventArgs<bool>> TargetValueChanged
        {
            add { targetValueChanged += value; }
            remove { targetValueChanged -= value; }
        }

        public bool IsControllable
        {
            get { return isControllableValue; }
            set
            {
                // Like TargetValue, this notifies on every write, including a write that leaves
                // the value unchanged.
                isControllableValue = value;
                EventHandler<EventArgs<bool>> handler = controllableChanged;
                if (handler != null)
                    handler(this, new EventArgs<bool>(isControllableValue));
            }
        }

        public event EventHandler<EventArgs<bool>> controllableChanged;
        public event EventHandler<EventArgs<bool>> ControllableChanged
        {
            add { controllableChanged += value; }
            remove { controllableChanged -= value; }
        }
    }
}
