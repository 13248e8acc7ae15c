/*
 * Presents a caller-owned List<ISample> as an indexed, enumerable sample list that tracks one
 * active sample. The list is wrapped, not copied. The active index is stored without any check. It
 * is validated only when read through ActiveSample or the indexer, both of which go through
 * GetSample.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class SampleList : ISampleList
    {
        #region Private Members
        private List<ISample> samples;
        /// <summary>
        /// Starts at 0, so a non-empty list has its first element active until the index is set.
        /// </summary>
        private int activeSampleIndex;
        #endregion

        #region Constructor
        public SampleList(List<ISample> samples)
        {
            this.samples = samples;
        }
        #endregion

        #region IEnumerable

        public IEnumerator<ISample> GetEnumerator()
        {
            return samples.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return samples.GetEnumerator();
        }

        #endregion


        #region IWaferList Members

        public int ActiveSampleIndex
        {
            get { return activeSampleIndex; }
            // There is no range check here. A bad index only shows up later as an
            // IndexOutOfRangeException from the ActiveSample getter.
            set { activeSampleIndex = value; }
        }

        public ISample ActiveSample
        {
            get
            {
                // An empty list returns null instead of throwing, even though the index is still
                // 0.
                if (samples.Count > 0)
                {
                    return GetSample(ActiveSampleIndex);
                }
                else
                {
                    return null;
                }
                
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Active sample cannot be null.");
                }              
                
                // The sample is not looked up in this list; its own Index becomes the active
                // index. For example, a sample whose Index is 3 makes position 3 active.
                ActiveSampleIndex = value.Index;
            }
        }

        public int Count
        {
            get { return samples.Count; }
        }

        ISample ISampleList.this[int index]
        {
            get { return GetSample(index); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The valid range is 0 to Count-1. With two samples, index 1 returns the second sample and
        /// index 2 throws.
        /// </summary>
        private ISample GetSample(int index)
        {
            if (index >= 0 && index < samples.Count)
            {
                return samples[index];
            }
            else
            {
                throw new IndexOutOfRangeException(string.Format("Sample index must be greater or equal to 0 and smaller than {0}. ",samples.Count));
            }
        }
        #endregion
    }
}
