/*
 * Holds the holder name string and raises a change event on each write. HolderInquiry sets it to
 * the table name, such as "Standard" for ID 1, or to "InValid" when the ID is unknown.
 */
using System;
using Rendario;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderNameInquiryID : IHolderNameInquiryID
    {
        private string holderNameInquiryID;

        public bool IsAvailable { get { return true; } }

        public string ActualValue 
        { 
            get
            {
                return holderNameInquiryID;
            }
            set
            {
                // The value is stored before handlers run, so any handler reading ActualValue sees
                // the new name, not the old one.
                holderNameInquiryID = value;
                EventHandler<EventArgs<string>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<string>(holderNameInquiryID));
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
