/*
 * Exposes specimen exchange through ISpecimenExchange: a published exchange state, a set of sample
 * holders chosen by loader type, one load-lock exchange device, and a fixed specimen radius. The
 * constructor reads the loader type first, then builds the state object, the holder list and the
 * device. The device receives SimLoadActions and SimUnloadActions, which move the shared state
 * between PerformingNonTransferTask, InSteadyState and Failure. Load and Unload run the device's
 * work directly only when its action is available and startable. The async variants just start the
 * action.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    /// <summary>
    /// SpecimenExchange function group object.
    /// </summary>
    public class SpecimenExchangeFunctionGroup : FunctionGroup, ISpecimenExchange
    {                          
        private readonly SpecimenExchangeMechanism loaderType;
        /// <summary>
        /// The Proxy is what SpecimenExchangeState hands out. ClassInstance is used internally to
        /// call SetSpecimenExchangeState.
        /// </summary>
        private readonly SalProxyHelper<SpecimenExchange, ISpecimenExchangeState> specimenExchange;
        /// <summary>
        /// Holds exactly one helper, built in the constructor. Load, Unload and their async forms
        /// address it as index 0.
        /// </summary>
        private readonly List<SalProxyHelper<LoadLockExchangeDevice,IExchangeDevice>> exchangeDevices;
        /// <summary>
        /// Filled with the helpers' proxies, so Devices and GetExchangeDevice give out proxies,
        /// never the concrete LoadLockExchangeDevice.
        /// </summary>
        private readonly IList<IExchangeDevice> exchangeDeviceList;
        /// <summary>
        /// Stays null when CreateHolderList returns null for an unsupported loader type. Holder,
        /// SampleHolders and Holders then all return null.
        /// </summary>
        private readonly SalProxyHelper<WaferHolderList, IHolderList> holderList;
        /// <summary>
        /// Initializes a new instance of the <see cref="SpecimenExchangeFunctionGroup" /> class.
        /// </summary>
        /// <param name="configuration">The common configuration object for requested function group</param>
        /// <param name="sessionInfo">Session information.</param>
        public SpecimenExchangeFunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
            : base(configuration, sessionInfo)
        {
            // The executing assembly's directory is only logged; nothing else uses it.
            String assemblyLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(String.Format("Path is {0}",assemblyLocation));
            
            // Must be set before CreateHolderList and the LoadLockExchangeDevice constructor
            // below, because both read it.
            this.loaderType = OffLineSalConfigurationSingleton.GetConfiguration().LoaderType;

            // Created before the device is handed the callbacks that write to this state.
            this.specimenExchange = new SalProxyHelper<SpecimenExchange, ISpecimenExchangeState>(new SpecimenExchange());

            WaferHolderList tmpHolderList = this.CreateHolderList();
            if (tmpHolderList != null)
            {
                this.holderList = new SalProxyHelper<WaferHolderList, IHolderList>(tmpHolderList);
            }

            // The two method groups become the device's callbacks for reporting load and unload
            // progress into the shared exchange state.
            LoadLockExchangeDevice loadLockExchangeDevice = new LoadLockExchangeDevice(this.loaderType, this.SimLoadActions, this.SimUnloadActions);
            this.exchangeDevices = new List<SalProxyHelper<LoadLockExchangeDevice, IExchangeDevice>>() { new SalProxyHelper<LoadLockExchangeDevice, IExchangeDevice>(loadLockExchangeDevice) };            

            this.exchangeDeviceList = new List<IExchangeDevice>();
            foreach (SalProxyHelper<LoadLockExchangeDevice, IExchangeDevice> device in this.exchangeDevices)
            {
                this.exchangeDeviceList.Add(device.Proxy);
            }                     
            // Assigned once here through the private setter. It is a fixed-value radius object.
            this.SpecimenRadius = new SpecimenRadius();
        }

        /// <summary>
        /// Builds the holders for the configured loader type. LoadLock gets four holders;
        /// Equipment_FrontEnd_Module and TransferModule each get one "Standard" holder; any other
        /// type logs the type and returns null. Within a case, every holder shares one SampleList
        /// and one HolderSampleList. Changing the active sample through one holder's Samples
        /// therefore changes it for all of them.
        /// </summary>
        private WaferHolderList CreateHolderList()
        {
            List<MultiSampleHolder> holderlist = new List<MultiSampleHolder>();

            switch (this.loaderType)
            {                
                case SpecimenExchangeMechanism.LoadLock:                    
                    {                        
                        // A one-element list, so the default active index 0 selects this sample.
                        SampleList wafers = new SampleList(new List<ISample>() { new WaferSample(0, "Sample Batch ID", "Container ID", "Wafer ID", "Generic Wafer Sample") });
                        HolderSampleList holdersamples = new HolderSampleList(new List<IHolderSample>() { new HolderSample() { Name = "300mm wafer", SampleTrackingType = SampleTrackingType.None } });
                        
                        // ID 1: no flipping, can hold wafers.
                        MultiSampleHolder holder1 = new MultiSampleHolder(
                            1,
                            false,
                            true,
                            "Standard",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        // ID 2: can flip, cannot hold wafers.
                        MultiSampleHolder holder2 = new MultiSampleHolder(
                            2,
                            true,
                            false,
                            "MLPM Only",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        // This holder is the third variable but gets ID 4. It can neither flip nor
                        // hold wafers.
                        MultiSampleHolder holder3 = new MultiSampleHolder(
                            4,
                            false,
                            false,
                            "MLPM Only - No Flip",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        // ID 25: can both flip and hold wafers.
                        MultiSampleHolder holder4 = new MultiSampleHolder(
                            25,
                            true,
                            true,
                            "HT",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        // The Add order fixes the order of holders in the resulting
                        // WaferHolderList.
                        holderlist.Add(holder1);
                        holderlist.Add(holder2);
                        holderlist.Add(holder3);
                        holderlist.Add(holder4);
                        return new WaferHolderList(holderlist);
                    }
                case SpecimenExchangeMechanism.Equipment_FrontEnd_Module:
                    {                        
                        SampleList wafers = new SampleList(new List<ISample>() { new WaferSample(0, "Sample Batch ID", "Container ID", "Wafer ID", "Generic Wafer Sample") });
                        HolderSampleList holdersamples = new HolderSampleList(new List<IHolderSample>() { new HolderSample() { Name = "300mm wafer", SampleTrackingType = SampleTrackingType.None } });
                        
                        MultiSampleHolder holder1 = new MultiSampleHolder(
                            1,
                            false,
                            true,
                            "Standard",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        holderlist.Add(holder1);
                        return new WaferHolderList(holderlist);
                    }
                case SpecimenExchangeMechanism.TransferModule:
                    {
                        SampleList wafers = new SampleList(new List<ISample>() { new WaferSample(0, "Sample Batch ID", "Container ID", "Wafer ID", "Generic Wafer Sample") });
                        HolderSampleList holdersamples = new HolderSampleList(new List<IHolderSample>() { new HolderSample() { Name = "300mm wafer", SampleTrackingType = SampleTrackingType.None } });
                        
                        MultiSampleHolder holder1 = new MultiSampleHolder(
                            1,
                            false,
                            true,
                            "Standard",
                            new Rendario.Common.Quantities.Length(0.3),
                            wafers,
                            holdersamples);

                        holderlist.Add(holder1);
                        return new WaferHolderList(holderlist);
                    }
                // The null return here is what leaves holderList unset in the constructor.
                default:
                    Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(String.Format("Loader type set to {0}. Setting holder object to Null.",this.loaderType));
                    return null;                    
            }
        }

        #region ISpecimenExchange Members

        public bool LoadUnloadAllowed
        {
            get { return true; }
        }

        /// <summary>
        /// Works on the concrete device, not the proxy, so it can reach ProcessLoad, which is not
        /// part of IExchangeDevice.
        /// </summary>
        public void Load()
        {
            LoadLockExchangeDevice device = this.exchangeDevices[0].ClassInstance;
            this.RunWhenStartable(device.Load, device.ProcessLoad);
        }

        /// <summary>
        /// Unlike Load, this makes no availability or startability check here and leaves any
        /// refusal to the action's own Start.
        /// </summary>
        public void LoadAsync()
        {
            this.exchangeDevices[0].ClassInstance.Load.Start();
        }

        public void Unload()
        {
            LoadLockExchangeDevice device = this.exchangeDevices[0].ClassInstance;
            this.RunWhenStartable(device.Unload, device.ProcessUnload);
        }

        public void UnloadAsync()
        {
            this.exchangeDevices[0].ClassInstance.Unload.Start();
        }

        /// <summary>
        /// When the action can start, only the work delegate runs, on the caller's thread, and
        /// action.Start is not called. Otherwise Start is called and work is skipped. For example,
        /// an action that is available but not startable gets Start and no work.
        /// </summary>
        private void RunWhenStartable(IAction action, Action work)
        {
            if (!action.IsAvailable || !action.IsStartable)
            {
                // Refused as the device's own action refuses to start.
                action.Start();
                return;
            }

            work();
        }

        /// <summary>
        /// Delegates to the holder list proxy's CurrentHolder, or returns null when no holder list
        /// exists for this loader type.
        /// </summary>
        public IHolder Holder
        {
            get {
                if (this.holderList != null)
                {
                    return this.holderList.Proxy.CurrentHolder;
                }
                else
                {
                    return null;                    
                }
            }
        }

        /// <summary>
        /// The group itself acts as the device collection, so Devices and GetExchangeDevice below
        /// back this property.
        /// </summary>
        public IExchangeDevices ExchangeDevices
        {
            get { return this; }
        }

        public ISpecimenRadius SpecimenRadius
        {
            get;
            private set;
        }

        public void ExecutePostLoadActions()
        {
        }

        public ISpecimenExchangeState SpecimenExchangeState
        {
            get { return specimenExchange.Proxy; }
        }

        /// <summary>
        /// Returns the same proxy as Holders.
        /// </summary>
        public IHolderList SampleHolders
        {
           get { 
                if (this.holderList != null)
                {
                    return this.holderList.Proxy;
                }
                else
                {
                    return null;
                }                
            }
        }

        #region IExchangeDevices Members

        public IList<IExchangeDevice> Devices
        {
            get { return this.exchangeDeviceList; }
        }

        /// <summary>
        /// Returns the first device whose proxy is a T. If none matches, it returns default(T),
        /// which is null for reference types. The type test applies to the proxy object in
        /// exchangeDeviceList.
        /// </summary>
        public T GetExchangeDevice<T>()
            where T : IExchangeDevice
        {
            T returnValue = default(T);
            foreach (IExchangeDevice device in this.exchangeDeviceList)
            {
                if (device is T)
                {
                    returnValue = (T)device;
                    break;
                }
            }
            return returnValue;
        }        

        #endregion
        public IHolderList Holders
        {
            get
            {
                if (this.holderList != null)
                {
                    return this.holderList.Proxy;
                }
                else
                {
                    return null;
                }
            }
        }

        #region IExchangeDevice Members
        /// <summary>
        /// busy maps to PerformingNonTransferTask. Not busy maps to InSteadyState when complete is
        /// true and to Failure when it is false, so (false, false) yields Failure. Repeating a
        /// state raises no event, as SpecimenExchange filters it.
        /// </summary>
        private void SimLoadActions(bool busy, bool complete)
        {
            if (busy)
            {
                specimenExchange.ClassInstance.SetSpecimenExchangeState(Rendario.Applications.SAL.SpecimenExchangeState.PerformingNonTransferTask);
            }
            else
            {
                specimenExchange.ClassInstance.SetSpecimenExchangeState(complete ? Rendario.Applications.SAL.SpecimenExchangeState.InSteadyState : Rendario.Applications.SAL.SpecimenExchangeState.Failure);
            }
        }

        /// <summary>
        /// The unload path has no failure flag. Going idle always returns to InSteadyState.
        /// </summary>
        private void SimUnloadActions(bool busy)
        {
            specimenExchange.ClassInstance.SetSpecimenExchangeState(busy ? Rendario.Applications.SAL.SpecimenExchangeState.PerformingNonTransferTask : Rendario.Applications.SAL.SpecimenExchangeState.InSteadyState);
        }
        #endregion
        #endregion
    }
}
