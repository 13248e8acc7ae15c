/*
 * Boolean flag for whether the current holder accepts a wafer, with change notification.
 * HolderInquiry writes it after every holder ID change: true or false from its table, or false for
 * an unknown ID.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class CanHoldWafer : ICanHoldWafer
    {
        private bool canHoldWafer;

        public bool IsAvailable { get { return true; } }

        public bool ActualValue 
        { 
            get
            {
                return canHoldWafer;
            }
            set
            {
                canHoldWafer = value;
                EventHandler<EventArgs<bool>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<bool>(canHoldWafer));
            }
        }
        public event EventHandler<EventArgs<bool>> actualValueChanged;
        /// <summary>
        /// The public event only forwards add and remove to the field, so handlers attached either
        /// way get the same notifications.
        /// </summary>
        public event EventHandler<EventArgs<bool>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }
    }

}
