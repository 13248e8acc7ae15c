/*
 * Describes one sample holder: its ID, whether it can flip samples and hold wafers, its name, its
 * wafer size for automated loading, and the sample and holder-sample lists passed in. Every value
 * is fixed at construction and exposed read-only. The lists are stored as the references given,
 * not copied. Batch, container and wafer IDs are read through explicit IWaferHolder members from
 * the sample list's active sample. Availability depends on that active sample being an
 * IWaferSample.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Common.Quantities;


namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class MultiSampleHolder : IsAvailableDefault, IMultiSampleHolder2
    {
        #region Private Members
        private readonly int holderId;
        private bool canFlipSamples;
        private bool canHoldWafers;
        private string name;
        private Length waferSize;
        private ISampleList samples;
        private IHolderSampleList holderSamples;
        #endregion
        #region Constructor

        /// <summary>
        /// Argument order matters because the two bools are easy to swap: holderId, then
        /// canFlipSamples, then canHoldWafers, then name, wafer size, samples, holder samples.
        /// </summary>
        public MultiSampleHolder(int holderId, bool canFlipSamples, bool canHoldWafers, string name, Length waferSize, ISampleList samples, IHolderSampleList holderSampleList)
        {
            this.holderId = holderId;
            this.canFlipSamples = canFlipSamples;
            this.canHoldWafers = canHoldWafers;
            this.name = name;
            this.waferSize = waferSize;
            this.samples = samples;
            this.holderSamples = holderSampleList;

        }

        #endregion

        #region IHolder Members
        public bool CanFlipSamples
        {
            get { return canFlipSamples; }
        }

        public bool CanHoldWafer
        {
            get { return canHoldWafers; }
        }

        public string Name
        {
            get { return name; }
        }

        public ISampleList Samples
        {
            get { return samples; }
        }

        public Rendario.Common.Quantities.Length WaferSizeForAutomatedLoading
        {
            get { return waferSize; }
        }

        public IHolderSampleList HolderSamples
        {
            get { return holderSamples; }
        }

        public int ID
        {
            get { return holderId; }
        }

        #endregion
        #region IWaferHolder Members

        /// <summary>
        /// The `as` cast yields null both when there is no active sample and when it is not an
        /// IWaferSample. Either case throws InvalidOperationException, and the same holds for
        /// ContainerId and WaferId below.
        /// </summary>
        string IWaferHolder.BatchId
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample == null)
                {
                    throw new InvalidOperationException("BatchId not available");
                }

                return waferSample.BatchId;
            }
        }

        string IWaferHolder.ContainerId
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample == null)
                {
                    throw new InvalidOperationException("ContainerId not available");
                }

                return waferSample.ContainerId;
            }
        }

        string IWaferHolder.WaferId
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample == null)
                {
                    // The message here says "ID" rather than "WaferId", so the three getters can
                    // be told apart only by their text.
                    throw new InvalidOperationException("ID not available");
                }

                return waferSample.WaferId;
            }
        }
        #endregion

        #region IIsAvailable

        /// <summary>
        /// Uses the same active-sample test as the ID getters but returns false instead of
        /// throwing. Callers can check it first to avoid the exceptions above.
        /// </summary>
        bool IIsAvailable.IsAvailable
        {
            get
            {
                var waferSample = samples.ActiveSample as IWaferSample;
                if (waferSample == null)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion
    }
}
