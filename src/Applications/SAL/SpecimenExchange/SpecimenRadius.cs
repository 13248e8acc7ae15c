/*
 * A fixed specimen radius. It is always available and controllable, its actual value is a new
 * Length of 0.15 with no SI prefix, and its read-only target value is the constant 0.150. The
 * writable target value keeps its own field and raises TargetValueChanged on every set. That field
 * is separate from the read-only view, so writing it does not change what
 * ITargetValue<double>.TargetValue returns.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;
using Rendario.Common.Types;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SpecimenRadius : ISpecimenRadius
    {       
        #region IIsAvailable Members

        public bool IsAvailable
        {
            get { return true; }
        }

        #endregion

        #region IWritableTargetValue<double> Members

        /// <summary>
        /// A constant for callers using the read-only interface, whatever has been written through
        /// IWritableTargetValue.
        /// </summary>
        double ITargetValue<double>.TargetValue
        {
            get { return 0.150; }
        }

        /// <summary>
        /// Backs only the writable interface and starts at 0 until it is set.
        /// </summary>
        private double targetValue;
        double IWritableTargetValue<double>.TargetValue
        {
            get
            {
                return targetValue;
            }
            // Raises TargetValueChanged on every write, including a write of the same value.
            set
            {
                this.targetValue = value;
                EventHandler<Rendario.EventArgs<double>> handler = this.TargetValueChanged;
                if (handler != null)
                {
                    handler(this, new Rendario.EventArgs<double>(targetValue));
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<double>> TargetValueChanged;

        #endregion

        #region ITargetValue<double> Members
             
        public bool IsControllable
        {
            get { return true; }
        }


        public event EventHandler<Rendario.EventArgs<bool>> ControllableChanged;

        protected virtual void OnControllableChanged(Rendario.EventArgs<bool> e)
        {
            EventHandler<Rendario.EventArgs<bool>> handler = this.ControllableChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region IActualValue<Length> Members

        public Length ActualValue
        {
            // A new Length of 0.15 is built on each read, independent of any target value written.
            get { return new Length(0.15, SIPrefix.None); }
        }

        public event EventHandler<Rendario.EventArgs<Length>> ActualValueChanged;

        protected virtual void OnActualValueChanged(Rendario.EventArgs<Length> e)
        {
            EventHandler<Rendario.EventArgs<Length>> handler = this.ActualValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion
    }
}
