/*
 * Boolean flag for whether the last holder ID written to HolderInquiry was found in its table. It
 * starts false and notifies on each write.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class IsHolderIDValid : IIsHolderIDValid
    {
        private bool isHolderIDValid;

        public bool IsAvailable { get { return true; } }
        public bool ActualValue 
        { 
            get
            {
                return isHolderIDValid;
            }
            set
            {
                // HolderInquiry writes this before the other properties, so handlers here run
                // before those properties are updated.
                isHolderIDValid = value;
                EventHandler<EventArgs<bool>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<bool>(isHolderIDValid));
            }
        }
        public event EventHandler<EventArgs<bool>> actualValueChanged;
        public event EventHandler<EventArgs<bool>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }
    }

}
