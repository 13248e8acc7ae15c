/*
 * Holds one boolean capability flag and raises a change event on every write. HolderInquiry owns
 * an instance and sets it from its holder table each time the holder ID changes.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class CanFlipSamples : ICanFlipSamples
    {
        private bool canFlipSamples;

        public bool IsAvailable { get { return true; } }
        public bool ActualValue 
        { 
            get
            {
                return canFlipSamples;
            }
            set
            {
                canFlipSamples = value;
                // The delegate is copied to a local before the null check, so a subscriber that
                // detaches in between cannot cause a call on null. The event fires even when the
                // new value equals the old one.
                EventHandler<EventArgs<bool>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<bool>(canFlipSamples));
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
