/*
 * Holds the fixed identity of one wafer sample: its index, batch, container, wafer ID and name,
 * all set once in the constructor and exposed read-only.
 */
namespace Rendario.Applications.SAL.SpecimenExchange
{
    using System;
    using Microsoft.Practices.EnterpriseLibrary.Logging;
    using Rendario.Applications.SAL.Infrastructure;

    public class WaferSample : IWaferSample, ISample
    {
        /// <summary>
        /// Each argument is stored as given, with no null or range checks, so null or empty strings
        /// pass straight through to the getters.
        /// </summary>
        public WaferSample(int index, string batchID, string containerID, string waferId, string name)
        {
            this.index = index;
            this.batchID = batchID;
            this.containerID = containerID;
            this.waferId = waferId;
            this.name = name;
        }

        public string BatchId
        {
            get { return batchID; }
        }

        public string ContainerId 
        {
            get { return containerID; }
        }

        /// <summary>
        /// Unlike the identity fields, this flag stays writable after construction and starts as
        /// false.
        /// </summary>
        public void EnablePostLoadActions(bool enable)
        {
            enablePostLoadActions = enable;
        }

        public int Index
        {
            get { return index; }
        }

        public string WaferId
        {
            get { return waferId; }
        }

        public string Name
        {
            get { return name ; }
        }

        readonly int index;
        readonly string batchID;
        readonly string containerID;
        readonly string waferId;
        readonly string name;

        bool enablePostLoadActions;
    }
}
