/*
 * Plain settable record for one sample. HolderSampleList flips IsActive when it selects the active
 * sample.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class HolderSample : IHolderSample
    {
        public SampleTrackingType SampleTrackingType { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }
    }
}
