/*
 * Wraps a non-empty list of multi-sample holders so callers can find a holder by ID, test whether
 * an ID exists, enumerate the holders and read a current one. The caller's list is kept by
 * reference, so any later change made to that list shows through here.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Rendario.Applications.SAL.Infrastructure;

    class WaferHolderList : IsAvailableDefault, IHolderList
    {
        const int IdStart = 1;
        const int IdEnd = 31;

        /// <summary>
        /// Rejecting null or empty input here lets CurrentHolder read position zero without a
        /// bounds check.
        /// </summary>
        public WaferHolderList(List<MultiSampleHolder> holders)
        {
            if (holders == null)
            {
                throw new ArgumentNullException("holders must no be null");
            }

            if (holders.Count == 0)
            {
                throw new InvalidOperationException("At least one  holder must be supplied");
            }

            this.holders = holders;

            currentHolderIndex = 0;
        }

        public IHolder CurrentHolder
        {
            get
            {
                // The index starts at zero and nothing here moves it, so this returns the first
                // holder in the list.
                return holders[currentHolderIndex];
            }
        }

        public bool IsHolderIdValid(int id)
        {
            // This gives true for a duplicated ID as well, although the indexer throws for one.
            return holders.Where(h => h.ID == id).Count() >= 1;
        }

        public IHolder this[int id]
        {
            get
            {
                var items = holders.Where(h => h.ID == id);

                // For example, two holders with ID 3 make this[3] throw InvalidOperationException,
                // while no match gives IndexOutOfRangeException.
                if (items.Count() == 1)
                {
                    return items.First();
                }
                else if (items.Count() > 1)
                {
                    throw new InvalidOperationException(String.Format("More than one holder found with ID: {0}", id));
                }
                else
                {
                    throw new IndexOutOfRangeException(String.Format("Holder ID {0} is invalid.", id));
                }
            }
        }

        public IEnumerator<IHolder> GetEnumerator()
        {
            return holders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return holders.GetEnumerator();
        }

        List<MultiSampleHolder> holders;
        int currentHolderIndex;
    }
}
