/*
 * Wraps a list of holder samples supplied by the caller, tracks the active sample and stores one
 * post-load action setting. Selecting by name or by sample object ends in the same loop, which is
 * followed by recording the action. Both GetSelectablePostLoadAction overloads and
 * ActiveSampleSelectableActions return that one stored setting and ignore their argument.
 */
using System.Collections;
using System.Collections.Generic;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class HolderSampleList : IHolderSampleList
    {
        List<IHolderSample> HolderSamples;

        public HolderSampleList(List<IHolderSample> samples)
        {
            // The list is kept by reference, so later changes the caller makes to it show up here.
            HolderSamples = samples;
            PostActionSettings = PostLoadAction.None;
        }

        public IEnumerator<IHolderSample> GetEnumerator()
        {
            return HolderSamples.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return HolderSamples.GetEnumerator();
        }

        public void SetActiveSample(string name)
        {
            SetActiveSample(name, PostLoadAction.None);
        }

        public void SetActiveSample(string name, PostLoadAction postLoadAction)
        {
            // Each element is cast to HolderSample, so an element of any other IHolderSample type
            // throws InvalidCastException. If no name matches, every sample becomes inactive but
            // ActiveSample keeps its old value. With duplicate names, every match becomes active
            // and the last match becomes ActiveSample.
            foreach (HolderSample sample in HolderSamples)
            {
                if (sample.Name == name)
                {
                    ActiveSample = sample;
                    sample.IsActive = true;
                }
                else
                {
                    sample.IsActive = false;
                }
            }

            PostActionSettings = postLoadAction;
        }

        public void SetActiveSample(IHolderSample holderSample, PostLoadAction postLoadAction)
        {
            SetActiveSample(holderSample.Name, postLoadAction);
        }

        public PostLoadAction GetSelectablePostLoadAction(IHolderSample sample)
        {
            return PostActionSettings;
        }

        public PostLoadAction GetSelectablePostLoadAction(string sampleName)
        {
            return PostActionSettings;
        }

        public IHolderSample ActiveSample { get; set; }

        public int Count
        {
            get { return HolderSamples.Count; }
        }

        public PostLoadAction ActiveSampleSelectableActions
        {
            get { return PostActionSettings; }
        }

        public PostLoadAction PostActionSettings { get; set; }

        public PostLoadAction GlobalLoadActionSettings { get; set; }
    }
}
