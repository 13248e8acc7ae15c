/*
 * Stores the default sample text for the selected holder and raises a change event on each write.
 * HolderInquiry writes the table's text for known IDs and "InValid" otherwise.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class DefaultSample : IDefaultSample
    {
        private string defaultSample;

        public bool IsAvailable { get { return true; } }
        public string ActualValue 
        { 
            get
            {
                return defaultSample;
            }
            set
            {
                // There is no null or equality check, so any string is stored and announced,
                // including the current one.
                defaultSample = value;
                EventHandler<EventArgs<string>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<string>(defaultSample));
            }
        }
        public event EventHandler<EventArgs<string>> actualValueChanged;
        public event EventHandler<EventArgs<string>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }
    }

}
