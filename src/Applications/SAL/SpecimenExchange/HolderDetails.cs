/*
 * Plain record of one holder's properties. HolderInquiry builds its lookup table from these and
 * copies each field into the matching observable property.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    class HolderDetails
    {
        public int InquiryID { get; set; }
        public bool CanFlipSamples { get; set; }
        public bool CanHoldWafer { get; set; }
        public double WaferCapacity { get; set; }
        public string HolderNameInquiryID { get; set; }
        public string DefaultSample { get; set; }
    }
}
