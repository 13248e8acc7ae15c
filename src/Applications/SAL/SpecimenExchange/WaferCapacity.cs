/*
 * Holds the wafer capacity as a double with change notification. HolderInquiry sets it from its
 * table, where the value comes from a Length, or sets it to 0 for an unknown holder ID.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class WaferCapacity : IWaferCapacity
    {
        private double waferCapacity;

        public bool IsAvailable { get { return true; } }
        public double ActualValue 
        { 
            get
            {
                return waferCapacity;
            }
            set
            {
                // Zero is both the value reported for an invalid ID and the initial value before
                // any ID is written.
                waferCapacity = value;
                EventHandler<EventArgs<double>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<double>(waferCapacity));
            }
        }
        public event EventHandler<EventArgs<double>> actualValueChanged;
        public event EventHandler<EventArgs<double>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }
    }

}
