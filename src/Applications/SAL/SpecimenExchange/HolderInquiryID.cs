/*
 * Holds the integer holder ID. Writing it drives HolderInquiry, which subscribes at construction
 * and refreshes all other holder properties from the result.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderInquiryID : IHolderInquiryID
    {
        private int holderInquiryID;

        public bool IsAvailable { get { return true; } }

        public int ActualValue 
        { 
            set
            {
                // The field is updated before notifying, so a handler that reads ActualValue sees
                // the new ID. Writing the same ID again still fires the event and repeats the
                // lookup.
                holderInquiryID = value;
                EventHandler<EventArgs<int>> handler = actualValueChanged;
                if (handler != null)
                    handler(this, new EventArgs<int>(holderInquiryID));
            }
            get
            {
                return holderInquiryID;
            }
        }
        public event EventHandler<EventArgs<int>> actualValueChanged;
        public event EventHandler<EventArgs<int>> ActualValueChanged
        {
            add { actualValueChanged += value; }
            remove { actualValueChanged -= value; }
        }
    }

}
