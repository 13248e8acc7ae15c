/*
 * Maps a holder ID to a set of holder properties and publishes each one through its own observable
 * object. The constructor creates one object per property and a fixed table keyed by ID. It
 * subscribes only to the ID object's change event, so writing HolderInquiryID.ActualValue is the
 * single trigger for a refresh. Each refresh rewrites every other property, which raises each of
 * their change events. Callers get the interfaces from the getters, while the concrete fields stay
 * here so this class can set values.
 */
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;
using Rendario;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class HolderInquiry : IHolderInquiry
    {
        HolderInquiryID inquiryID;
        CanFlipSamples canFlipSamples;
        CanHoldWafer canHoldWafer;
        WaferCapacity waferCapacity;
        HolderNameInquiryID holderNameInquiryID;
        IsHolderIDValid holderIDValid;
        DefaultSample defaultSample;

        /// <summary>
        /// Lookup table of known holders. Only keys 1, 2, 4 and 25 exist, and each entry's
        /// InquiryID equals its key.
        /// </summary>
        readonly Dictionary<int,HolderDetails>HolderDetailsDictionary;                    

        public IHolderInquiryID HolderInquiryID { get { return inquiryID; } }
        public ICanFlipSamples CanFlipSamples { get { return canFlipSamples; } }
        public ICanHoldWafer CanHoldWafer { get { return canHoldWafer; } }
        public IWaferCapacity WaferCapacity { get { return waferCapacity; } }
        public IHolderNameInquiryID HolderNameInquiryID { get { return holderNameInquiryID; } }
        public IIsHolderIDValid IsHolderIDValid { get { return holderIDValid; } }
        public IDefaultSample DefaultSample { get { return defaultSample; } }
        public bool IsAvailable { get { return true; } }

        public HolderInquiry() 
        {
            inquiryID = new HolderInquiryID();
            // This subscription is the only link between the ID and the other properties. Until an
            // ID is written they keep their defaults: false, 0 and null.
            inquiryID.ActualValueChanged += HolderInquiryActualValueChanged;
            canFlipSamples = new CanFlipSamples();
            canHoldWafer = new CanHoldWafer();
            waferCapacity = new WaferCapacity();
            holderNameInquiryID = new HolderNameInquiryID();
            holderIDValid = new IsHolderIDValid();
            defaultSample = new DefaultSample();

            // Every entry uses the same capacity, the double produced by explicitly converting new
            // Length(0.3).
            HolderDetailsDictionary = new Dictionary<int, HolderDetails>()
            {
                { 1, new HolderDetails(){InquiryID = 1, CanFlipSamples = false,CanHoldWafer = true, HolderNameInquiryID = "Standard", WaferCapacity = (double)new Length(0.3), DefaultSample = "300mm wafer" } },
                { 2, new HolderDetails(){InquiryID = 2, CanFlipSamples = true,CanHoldWafer = false, HolderNameInquiryID = "MLPM Only", WaferCapacity = (double)new Length(0.3), DefaultSample = "300mm wafer" } },
                { 4, new HolderDetails(){InquiryID = 4, CanFlipSamples = false,CanHoldWafer = false, HolderNameInquiryID = "MLPM Only - No Flip", WaferCapacity = (double)new Length(0.3), DefaultSample = "300mm wafer" } },
                { 25, new HolderDetails(){InquiryID = 25, CanFlipSamples = true,CanHoldWafer = true,  HolderNameInquiryID = "HT", WaferCapacity = (double)new Length(0.3), DefaultSample = "300mm wafer" } }
            };

        }

        /// <summary>
        /// Example: writing 25 sets valid to true, both flags to true, the name to "HT" and the
        /// sample to "300mm wafer". Writing 3 sets valid to false, both flags to false, capacity to
        /// 0 and both strings to "InValid".
        /// </summary>
        void HolderInquiryActualValueChanged(object sender, EventArgs<int> eventArg)
        {
            if (HolderDetailsDictionary.ContainsKey(eventArg.Data))
            {
                // Validity is written first, so a handler on IsHolderIDValid runs while the other
                // properties still hold the previous holder's values.
                holderIDValid.ActualValue = true;
    
                HolderDetails holderDetails;
                if (HolderDetailsDictionary.TryGetValue(eventArg.Data, out holderDetails))
                {
                    canFlipSamples.ActualValue = holderDetails.CanFlipSamples;
                    canHoldWafer.ActualValue = holderDetails.CanHoldWafer;
                    waferCapacity.ActualValue = holderDetails.WaferCapacity;
                    holderNameInquiryID.ActualValue = holderDetails.HolderNameInquiryID;
                    defaultSample.ActualValue = holderDetails.DefaultSample;
                }
                else
                {
                    holderIDValid.ActualValue = false;
                    canFlipSamples.ActualValue = false;
                    canHoldWafer.ActualValue = false;
                    waferCapacity.ActualValue = 0;
                    holderNameInquiryID.ActualValue = "InValid";
                    defaultSample.ActualValue = "InValid";
                }
            }
            else
            {
                // An unknown ID resets every property, so nothing from an earlier valid holder
                // stays visible.
                holderIDValid.ActualValue = false;
                canFlipSamples.ActualValue = false;
                canHoldWafer.ActualValue = false;
                waferCapacity.ActualValue = 0;
                holderNameInquiryID.ActualValue = "InValid";
                defaultSample.ActualValue = "InValid";
            }


        }
    }
}
