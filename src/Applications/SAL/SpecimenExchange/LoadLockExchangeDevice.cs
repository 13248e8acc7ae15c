/*
 * Simulates a load-lock exchange device whose parts depend on the loader type given to the
 * constructor. For wafer robots it wires exterior and interior exchange objects to callbacks that
 * sleep to mimic actuator time and then update simulated docking, clamp and stage-sense values.
 * For the holder loader it builds holder-loader exchanges and drives load and unload through
 * ProcessLoad and ProcessUnload, which move holder presence and then recompute which of load or
 * unload may start. The ChamberDocked value is kept in step with the shared
 * VacuumAndWaferExchangeSimulation through an event subscription.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class LoadLockExchangeDevice : IsAvailableWithHint, ILoadLockExchangeDevice
    {
        private const int UpperShelfIndex = 1;
        /// <summary>
        /// Milliseconds each simulated load or unload blocks the calling thread before presence
        /// values change.
        /// </summary>
        private const int LoadUnloadTime = 1000;
        private const int PrepareToTransferTime = 200;
        /// <summary>
        /// Milliseconds each clamp or docking movement blocks the calling thread.
        /// </summary>
        private const int ClampActuatorTime = 200;
        LoadLockLoad load;
        LoadLockUnload unload;

        SalProxyHelper<LoadLockChamberDocked, ILoadLockChamberDocked> chamberDocked;
        SalProxyHelper<SenseWafer, ISenseWafer> senseMaterial;

        IInteriorExchange interiorExchange;
        IExteriorExchange exteriorExchange;

        readonly ExteriorExchangeHolderLoader exteriorExchangeHolderLoader;
        readonly InteriorExchangeHolderLoader interiorExchangeHolderLoader;

        readonly LoadLockExteriorExchange exteriorExchangeWafer;

        /// <summary>
        /// Filled through out parameters by the ExteriorExchangeHolderLoader constructor in the
        /// holder-loader branch; they stay null in other modes.
        /// </summary>
        System.Action simSetLoad;
        System.Action simSetUnload;
        readonly LoadLockAutomatedMode loadLockAutomatedMode;
        readonly Action<bool, bool> simExecutePostLoadActions;
        readonly Action<bool> simExecutePostUnloadActions;
        /// <summary>
        /// Clamp arm flag shared with the interior exchange built for wafer robots; the clamp
        /// opening and closing callbacks set it after their delay.
        /// </summary>
        readonly ObjectModelParameterBoolean isClampArmExtended = new ObjectModelParameterBoolean(null, string.Empty);

        public LoadLockExchangeDevice(SpecimenExchangeMechanism loaderType, Action<bool, bool> simExecutePostLoadActions, Action<bool> simExecutePostUnloadActions)
        {
            senseMaterial = new SalProxyHelper<SenseWafer, ISenseWafer>(new SenseWafer(loaderType));
            chamberDocked = new SalProxyHelper<LoadLockChamberDocked, ILoadLockChamberDocked>(new LoadLockChamberDocked());
            load = new LoadLockLoad(ProcessLoad);
            unload = new LoadLockUnload(ProcessUnload);

            // Choosing the loader type decides which fields get set; code that uses
            // exteriorExchangeHolderLoader or the post-action delegates depends on the
            // WaferHolderLoader branch having run.
            switch (loaderType)
            {
                case SpecimenExchangeMechanism.WaferRobot:
                case SpecimenExchangeMechanism.WaferRobotLargeWafer:
                    // In wafer-robot modes transfers go through the exchange objects, so the load
                    // and unload actions are marked unavailable.
                    load.IsAvailable = false;
                    unload.IsAvailable = false;
                    exteriorExchangeWafer = new LoadLockExteriorExchange(PrepareTransferLoadExternal, TransferCompleteLoadExternal, PrepareTransferUnLoadExternal, TransferCompleteUnLoadExternal, InitializeExchangeMechanismExternal);
                    exteriorExchange = exteriorExchangeWafer;
                    interiorExchange = new LoadLockInteriorExchange(
                        PrepareTransferLoadInternal, 
                        TransferCompleteLoadInternal, 
                        PrepareTransferUnLoadInternal, 
                        TransferCompleteUnLoadInternal, 
                        InitializeExchangeMechanismInternal,
                        WaferClampOpeningInternal,
                        WaferClampClosingInternal,
                        isClampArmExtended);
                    // Docking changes in the shared simulation are mirrored into this device's
                    // ChamberDocked value by the handler below.
                    VacuumAndWaferExchangeSimulation.ChamberDocked.ActualValueChanged += ChamberDockedActualValueChanged;
                    break;
                case SpecimenExchangeMechanism.WaferHolderLoader:
                    // SetSimulationState is passed in so the holder loader can refresh
                    // startability when presence values change.
                    this.exteriorExchangeHolderLoader = new ExteriorExchangeHolderLoader(SetSimulationState, out simSetLoad, out simSetUnload, InitializeExchangeHolderMechanismExternal);
                    exteriorExchange = exteriorExchangeHolderLoader;
                    this.simExecutePostLoadActions = simExecutePostLoadActions;
                    this.simExecutePostUnloadActions = simExecutePostUnloadActions;

                    this.interiorExchangeHolderLoader = new InteriorExchangeHolderLoader(InitializeExchangeHolderMechanismInternal);
                    interiorExchange = interiorExchangeHolderLoader;
                    break;
                // For any other loader type no exchange objects are created, so ExteriorExchange
                // and InteriorExchange return null.
                default:
                    Logger.Write(string.Format("Sample loader is set to {0}. No loading objects will be available. ", loaderType));
                    break;
            }
            loadLockAutomatedMode = new LoadLockAutomatedMode();
        }

        private void ChamberDockedActualValueChanged(object sender, EventArgs<bool> e)
        {
            // Writes only when the value differs, so an unchanged simulation value causes no extra
            // SetValue on the local docked state.
            if (chamberDocked.ClassInstance.ActualValue != e.Data)
            {
                chamberDocked.ClassInstance.SetValue(e.Data);
            }
        }

        public ILoadLockAutomatedMode AutomatedMode
        {
            get { return loadLockAutomatedMode; }
        }

        public ILoadLockChamberDocked ChamberDocked
        {
            get { return chamberDocked.Proxy; }
        }

        public IExteriorExchange ExteriorExchange
        {
            get { return exteriorExchange; }
        }

        public IInteriorExchange InteriorExchange
        {
            get { return interiorExchange; }
        }

        public ILoadLockLoad Load
        {
            get { return load; }
        }

        public ILoadLockRecovery Recovery
        {
            get { throw new NotImplementedException(); }
        }

        public ISense Sense
        {
            get { return senseMaterial.Proxy; }
        }

        public ILoadLockUnload Unload
        {
            get { return unload; }
        }

        public string Name
        {
            // Reports the runtime class name, so a subclass would report its own name.
            get { return this.GetType().Name; }
        }

        public ExchangeDeviceState State
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Calls the post-load delegate with (true, false) before the delay, then after moving
        /// presence and refreshing startability calls it with (false, false) and then (false,
        /// true); the whole call blocks for at least LoadUnloadTime.
        /// </summary>
        internal void ProcessLoad()
        {
            Logger.Write(string.Format("Loading '{0}' to stage in {1} mode", exteriorExchangeHolderLoader.HolderOnArm, AutomatedMode));
            simExecutePostLoadActions(true, false);
            System.Threading.Thread.Sleep(LoadLockExchangeDevice.LoadUnloadTime);
            exteriorExchangeHolderLoader.SimSetLoad();
            SetSimulationState();
            Logger.Write("Loading to stage is complete. Executing post load actions.");
            simExecutePostLoadActions(false, false);
            simExecutePostLoadActions(false, true);
            Logger.Write("PostLoadActions complete.");
        }

        /// <summary>
        /// Mirrors ProcessLoad for unloading: the post-unload delegate gets true before the delay
        /// and false after presence is moved and startability refreshed.
        /// </summary>
        internal void ProcessUnload()
        {
            Logger.Write(string.Format("Unloading '{0}' to loadlock in {1} mode", exteriorExchangeHolderLoader.HolderOnStage, AutomatedMode));
            simExecutePostUnloadActions(true);
            System.Threading.Thread.Sleep(LoadLockExchangeDevice.LoadUnloadTime);
            exteriorExchangeHolderLoader.SimSetUnload();
            SetSimulationState();
            simExecutePostUnloadActions(false);
            Logger.Write("PostUnoad complete.");
        }

        /// <summary>
        /// Load may start when the stage is Absent and the arm is Present or Unknown; unload may
        /// start when the arm is Absent and the stage is Present or Unknown; every other
        /// combination disables both. For example, arm Absent and stage Unknown enables only
        /// unload, while both Unknown or both Absent enable neither.
        /// </summary>
        internal void SetSimulationState()
        {
            if (exteriorExchangeHolderLoader.HolderOnStage.ActualValue == TransferObjectPresence.Absent)
            {
                if (exteriorExchangeHolderLoader.HolderOnArm.ActualValue == TransferObjectPresence.Present
                    || exteriorExchangeHolderLoader.HolderOnArm.ActualValue == TransferObjectPresence.Unknown)
                {
                    load.SetIsStartable(true);
                    unload.SetIsStartable(false);
                    return;
                }
            }
            if (exteriorExchangeHolderLoader.HolderOnArm.ActualValue == TransferObjectPresence.Absent)
            {
                if (exteriorExchangeHolderLoader.HolderOnStage.ActualValue == TransferObjectPresence.Present
                    || exteriorExchangeHolderLoader.HolderOnStage.ActualValue == TransferObjectPresence.Unknown)
                {
                    load.SetIsStartable(false);
                    unload.SetIsStartable(true);
                    return;
                }
            }
            load.SetIsStartable(false);
            unload.SetIsStartable(false);
        }

        /// <summary>
        /// Writes to the shared simulation, whose change event then reaches
        /// ChamberDockedActualValueChanged and updates this device's ChamberDocked.
        /// </summary>
        internal void SetDockingState(bool value)
        {
            VacuumAndWaferExchangeSimulation.ChamberDocked.SetValue(value);
        }

        /// <summary>
        /// Exterior transfers dock before the transfer and undock when it completes, each after one
        /// ClampActuatorTime delay.
        /// </summary>
        internal void PrepareTransferLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(true);
        }

        internal void TransferCompleteLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(false);
        }

        internal void PrepareTransferUnLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(true);
        }

        internal void TransferCompleteUnLoadExternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            SetDockingState(false);
        }

        /// <summary>
        /// Initialization undocks at once, without the actuator delay.
        /// </summary>
        internal void InitializeExchangeMechanismExternal()
        {
            SetDockingState(false);
        }

        /// <summary>
        /// Loading requires an empty simulated stage and throws otherwise; when it is empty, the
        /// clamp opens and the wait takes about 400 ms in total (clamp delay plus
        /// PrepareToTransferTime).
        /// </summary>
        internal void PrepareTransferLoadInternal()
        {
            if (senseMaterial.ClassInstance.StageSim.ActualValue == SenseState.Absent)
            {
                WaferClampOpeningInternal();
                System.Threading.Thread.Sleep(PrepareToTransferTime);
            }
            else
            {
                throw new InvalidOperationException("Stage is not empty.");
            }
        }

        /// <summary>
        /// The clamp closes before the stage is marked Present, so the arm flag is false by the
        /// time presence changes.
        /// </summary>
        internal void TransferCompleteLoadInternal()
        {
            WaferClampClosingInternal();
            senseMaterial.ClassInstance.StageSim.SetValue(SenseState.Present);
        }

        /// <summary>
        /// Unloading is refused only when the stage reads Absent; any other sense state lets the
        /// clamp open.
        /// </summary>
        internal void PrepareTransferUnLoadInternal()
        {
            if (senseMaterial.ClassInstance.StageSim.ActualValue == SenseState.Absent)
            {
                throw new InvalidOperationException("There is no wafer on the stage.");
            }

            WaferClampOpeningInternal();
            System.Threading.Thread.Sleep(PrepareToTransferTime);
        }

        internal void WaferClampClosingInternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            isClampArmExtended.ActualValue = false;
        }

        internal void WaferClampOpeningInternal()
        {
            System.Threading.Thread.Sleep(ClampActuatorTime);
            isClampArmExtended.ActualValue = true;
        }

        internal void TransferCompleteUnLoadInternal()
        {
            WaferClampClosingInternal();
            senseMaterial.ClassInstance.StageSim.SetValue(SenseState.Absent);
        }

        /// <summary>
        /// Resets the shared simulation rather than any state held by this device.
        /// </summary>
        internal void InitializeExchangeMechanismInternal()
        { 
            VacuumAndWaferExchangeSimulation.ResetGISSystem();
        }

        internal void InitializeExchangeHolderMechanismExternal()
        {
        }

        internal void InitializeExchangeHolderMechanismInternal()
        {
        }
    }
}
