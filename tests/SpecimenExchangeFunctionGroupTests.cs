using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Rendario.Applications.SAL.Infrastructure;
using Rendario.Applications.SAL.Vacuum;
using Xunit;

// The load-lock simulation and the offline configuration are shared, static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rendario.Applications.SAL.SpecimenExchange.Tests
{
    /// <summary>
    /// Tests run against the offline configuration and the simulated load lock. Both are static and
    /// shared, so state such as the docked chamber carries over from one test to the next.
    /// </summary>
    public class SpecimenExchangeFunctionGroupTests
    {
        #region Helpers

        /// <summary>
        /// The loader type must be set on the shared configuration before the function group is
        /// built. The session information is null because the stub base class ignores it.
        /// </summary>
        private static ISpecimenExchange Create(SpecimenExchangeMechanism loaderType)
        {
            OffLineSalConfiguration configuration = OffLineSalConfigurationSingleton.GetConfiguration();
            configuration.LoaderType = loaderType;
            return new SpecimenExchangeFunctionGroup(configuration, null);
        }

        private static ILoadLockExchangeDevice Device(ISpecimenExchange specimenExchange)
        {
            return specimenExchange.ExchangeDevices.GetExchangeDevice<ILoadLockExchangeDevice>();
        }

        /// <summary>
        /// Polls every 10 ms and gives up after 5 seconds. It returns false instead of throwing, so
        /// the calling Assert.True reports the timeout. A condition that already holds returns at
        /// once.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            DateTime timeout = DateTime.UtcNow.AddSeconds(5);
            while (!condition())
            {
                if (DateTime.UtcNow > timeout)
                {
                    return false;
                }

                Thread.Sleep(10);
            }

            return true;
        }

        #endregion

        #region Holders and samples

        [Theory]
        [InlineData(SpecimenExchangeMechanism.LoadLock, "1 Standard,2 MLPM Only,4 MLPM Only - No Flip,25 HT")]
        [InlineData(SpecimenExchangeMechanism.Equipment_FrontEnd_Module, "1 Standard")]
        [InlineData(SpecimenExchangeMechanism.TransferModule, "1 Standard")]
        [InlineData(SpecimenExchangeMechanism.WaferHolderLoader, null)]
        public void PublishesTheHoldersOfTheLoaderType(SpecimenExchangeMechanism loaderType, string expected)
        {
            ISpecimenExchange specimenExchange = Create(loaderType);

            // A null expectation means this loader type publishes no holders at all, not an empty
            // list.
            if (expected == null)
            {
                Assert.Null(specimenExchange.Holder);
                Assert.Null(specimenExchange.Holders);
                Assert.Null(specimenExchange.SampleHolders);
                return;
            }

            // Each holder appears as "ID Name", for example "1 Standard". IDs need not be
            // consecutive.
            Assert.Equal(expected, string.Join(",", specimenExchange.SampleHolders.Select(h => h.ID + " " + h.Name)));
            // Holders is indexed by holder ID, not by position. The cast reads the wafer size in
            // metres, 0.3.
            Assert.Equal("False True 0.3", string.Join(" ", specimenExchange.Holders[1].CanFlipSamples, specimenExchange.Holders[1].CanHoldWafer, (double)specimenExchange.Holders[1].WaferSizeForAutomatedLoading));
        }

        [Fact]
        public void LooksUpAHolderById()
        {
            IHolderList holders = Create(SpecimenExchangeMechanism.LoadLock).SampleHolders;

            Assert.Equal("MLPM Only - No Flip", holders[4].Name);
            Assert.True(holders[2].CanFlipSamples);
            Assert.False(holders[4].CanFlipSamples);
            Assert.True(holders.IsHolderIdValid(25));
            Assert.False(holders.IsHolderIdValid(3));
            Assert.Equal(1, holders.CurrentHolder.ID);
            // ID 3 falls in the gap between 2 and 4, so the lookup throws rather than returning
            // null.
            Assert.Throws<IndexOutOfRangeException>(() => holders[3]);
        }

        [Fact]
        public void ReadsTheLoadedWaferThroughTheHolder()
        {
            IWaferHolder holder = (IWaferHolder)Create(SpecimenExchangeMechanism.LoadLock).Holder;

            Assert.True(holder.IsAvailable);
            Assert.Equal("Sample Batch ID", holder.BatchId);
            Assert.Equal("Container ID", holder.ContainerId);
            Assert.Equal("Wafer ID", holder.WaferId);
        }

        [Fact]
        public void ChoosesTheActiveSample()
        {
            IMultiSampleHolder2 holder = (IMultiSampleHolder2)Create(SpecimenExchangeMechanism.LoadLock).Holder;
            ISampleList samples = holder.Samples;

            // The holder has a single sample, so index 0 is the only valid one and it starts out
            // active.
            Assert.Equal(0, samples.ActiveSampleIndex);
            Assert.Same(samples[0], samples.ActiveSample);
            Assert.Throws<IndexOutOfRangeException>(() => samples[1]);
            Assert.Throws<ArgumentNullException>(() => samples.ActiveSample = null);

            IHolderSample sample = holder.HolderSamples.Single();
            holder.HolderSamples.SetActiveSample(sample, PostLoadAction.None);
            Assert.Same(sample, holder.HolderSamples.ActiveSample);
            Assert.True(sample.IsActive);
        }

        #endregion

        #region Holder loader

        [Fact]
        public void FindsTheLoadLockExchangeDevice()
        {
            ISpecimenExchange specimenExchange = Create(SpecimenExchangeMechanism.WaferHolderLoader);

            // The load-lock device is the only exchange device, so the typed lookup must return
            // that same instance.
            Assert.Same(specimenExchange.ExchangeDevices.Devices.Single(), Device(specimenExchange));
        }

        [Fact]
        public void LoadsAndUnloadsAHolder()
        {
            ISpecimenExchange specimenExchange = Create(SpecimenExchangeMechanism.WaferHolderLoader);
            ILoadLockExchangeDevice device = Device(specimenExchange);
            IExternalExchangeHolderLoader loader = (IExternalExchangeHolderLoader)device.ExteriorExchange;
            // Both the exterior and interior loaders must be initialized, and the arm must hold a
            // holder, before Load becomes startable.
            loader.Initialize.Start();
            ((IInternalExchangeHolderLoader)device.InteriorExchange).Initialize.Start();

            loader.HolderOnArm.TargetValue = TransferObjectPresence.Present;
            Assert.True(device.Load.IsStartable);
            specimenExchange.LoadAsync();

            // LoadAsync returns before the load finishes. Waiting for the busy state first keeps
            // the steady-state wait from passing before the load has begun.
            Assert.True(WaitFor(() => specimenExchange.SpecimenExchangeState.ActualValue == SpecimenExchangeState.PerformingNonTransferTask));
            Assert.True(WaitFor(() => specimenExchange.SpecimenExchangeState.ActualValue == SpecimenExchangeState.InSteadyState));
            Assert.Equal(TransferObjectPresence.Absent, loader.HolderOnArm.ActualValue);
            Assert.Equal(TransferObjectPresence.Present, loader.HolderOnStage.ActualValue);
            Assert.Equal(LoadlockExternalExchangeDeviceState.InLoadlock, loader.ExternalExchangeState.ActualValue);
            Assert.True(device.Unload.IsStartable);

            // Unload is synchronous, so its results are checked without waiting.
            specimenExchange.Unload();
            Assert.Equal(TransferObjectPresence.Present, loader.HolderOnArm.ActualValue);
            Assert.Equal(TransferObjectPresence.Absent, loader.HolderOnStage.ActualValue);
            Assert.Equal(LoadlockExternalExchangeDeviceState.InAtmosphere, loader.ExternalExchangeState.ActualValue);
        }

        [Theory]
        [InlineData(SpecimenExchangeMechanism.WaferHolderLoader)]
        [InlineData(SpecimenExchangeMechanism.LoadLock)]
        public void RefusesToLoadWithoutAHolderOnTheArm(SpecimenExchangeMechanism loaderType)
        {
            ISpecimenExchange specimenExchange = Create(loaderType);

            // The loaders are not initialized and no holder is on the arm, so every entry point
            // refuses. UnloadAsync must refuse on the caller's thread, not inside a background
            // task.
            Assert.Throws<InvalidOperationException>(() => Device(specimenExchange).Load.Start());
            Assert.Throws<InvalidOperationException>(() => specimenExchange.Load());
            Assert.Throws<InvalidOperationException>(() => specimenExchange.UnloadAsync());
        }

        [Fact]
        public void InquiresAHolderTypeById()
        {
            IHolderInquiry inquiry = ((IExternalExchangeHolderLoader)Device(Create(SpecimenExchangeMechanism.WaferHolderLoader)).ExteriorExchange).HolderInquiry;

            // Each write of the inquiry ID refreshes all the other inquiry values.
            inquiry.HolderInquiryID.ActualValue = 2;
            Assert.True(inquiry.CanFlipSamples.ActualValue);
            inquiry.HolderInquiryID.ActualValue = 4;
            Assert.True(inquiry.IsHolderIDValid.ActualValue);
            Assert.False(inquiry.CanFlipSamples.ActualValue);
            Assert.False(inquiry.CanHoldWafer.ActualValue);
            Assert.Equal(0.3, inquiry.WaferCapacity.ActualValue);
            Assert.Equal("MLPM Only - No Flip", inquiry.HolderNameInquiryID.ActualValue);
            Assert.Equal("300mm wafer", inquiry.DefaultSample.ActualValue);

            // An ID with no holder gives the fallback values: false, 0 and "InValid".
            inquiry.HolderInquiryID.ActualValue = 3;
            Assert.False(inquiry.IsHolderIDValid.ActualValue);
            Assert.False(inquiry.CanFlipSamples.ActualValue);
            Assert.Equal(0, inquiry.WaferCapacity.ActualValue);
            Assert.Equal("InValid", inquiry.HolderNameInquiryID.ActualValue);
            Assert.Equal("InValid", inquiry.DefaultSample.ActualValue);
        }

        #endregion

        #region Wafer robot

        [Fact]
        public void DocksAndUndocksTheLoadLock()
        {
            ILoadLockExchangeDevice device = Device(Create(SpecimenExchangeMechanism.WaferRobot));
            IExteriorExchangeWafer exterior = (IExteriorExchangeWafer)device.ExteriorExchange;

            // With the wafer robot, the load-lock Load and Unload actions are unavailable and the
            // exterior actions are used instead.
            Assert.False(device.Load.IsAvailable);
            Assert.False(device.Unload.IsAvailable);
            // Each prepare step docks the chamber and each complete step undocks it.
            exterior.PrepareForTransferLoad.Start();
            Assert.True(device.ChamberDocked.ActualValue);
            exterior.TransferCompleteLoad.Start();
            Assert.False(device.ChamberDocked.ActualValue);
            exterior.PrepareForTransferUnLoad.Start();
            Assert.True(device.ChamberDocked.ActualValue);
            exterior.TransferCompleteUnLoad.Start();
            Assert.False(device.ChamberDocked.ActualValue);
            // Initialize must also undock a chamber that was left docked.
            exterior.PrepareForTransferLoad.Start();
            exterior.Initialize.Start();
            Assert.False(device.ChamberDocked.ActualValue);
        }

        [Fact]
        public void MovesAWaferOntoAndOffTheStage()
        {
            ILoadLockExchangeDevice device = Device(Create(SpecimenExchangeMechanism.WaferRobot));
            IInteriorExchangeWafer interior = (IInteriorExchangeWafer)device.InteriorExchange;
            ISenseWafer sense = (ISenseWafer)device.Sense;

            // Unloading from an empty stage is refused with this exact message.
            Assert.Equal("There is no wafer on the stage.", Assert.Throws<InvalidOperationException>(() => interior.PrepareForTransferUnLoad.Start()).Message);
            interior.PrepareForTransferLoad.Start();
            Assert.True(interior.IsExtended.ActualValue);
            // Completing the load retracts the arm and marks the stage as holding a wafer. A
            // second load is then refused.
            interior.TransferCompleteLoad.Start();
            Assert.False(interior.IsExtended.ActualValue);
            Assert.Equal(SenseState.Present, sense.Stage.ActualValue);
            Assert.Equal("Stage is not empty.", Assert.Throws<InvalidOperationException>(() => interior.PrepareForTransferLoad.Start()).Message);
            interior.PrepareForTransferUnLoad.Start();
            interior.TransferCompleteUnLoad.Start();
            Assert.Equal(SenseState.Absent, sense.Stage.ActualValue);

            // Extend and Retract are each startable only from the opposite position.
            Assert.False(interior.Retract.IsStartable);
            interior.Extend.Start();
            Assert.True(interior.IsExtended.ActualValue);
            Assert.False(interior.Extend.IsStartable);
            interior.Retract.Start();
            Assert.False(interior.IsExtended.ActualValue);
            interior.Initialize.Start();
        }

        [Fact]
        public void ReadsTheWaferSensors()
        {
            ISenseWafer sense = (ISenseWafer)Device(Create(SpecimenExchangeMechanism.Equipment_FrontEnd_Module)).Sense;

            // With the front-end module, every sensor reads Absent at start.
            Assert.Equal(SenseState.Absent, sense.Stage.ActualValue);
            Assert.Equal(SenseState.Absent, sense.InternalRobot.ActualValue);
            Assert.Equal(SenseState.Absent, sense.UpperSlot.ActualValue);
            Assert.Equal(SenseState.Absent, sense.LowerSlot.ActualValue);

            ISenseWafer loadLockSense = (ISenseWafer)Device(Create(SpecimenExchangeMechanism.LoadLock)).Sense;
            // The plain load lock has no slot sensors, so these are null rather than Absent.
            Assert.Null(loadLockSense.UpperSlot);
            Assert.Null(loadLockSense.LowerSlot);
        }

        #endregion

        #region Radius, automated mode and vacuum

        [Fact]
        public void PublishesTheSpecimenRadius()
        {
            ISpecimenRadius radius = Create(SpecimenExchangeMechanism.LoadLock).SpecimenRadius;
            List<double> written = new List<double>();
            radius.TargetValueChanged += (sender, e) => written.Add(e.Data);

            // The actual radius does not follow the target: after writing 0.1 it still reads 0.15.
            // The event carries the written value.
            radius.TargetValue = 0.1;

            Assert.Equal(0.15, (double)radius.ActualValue);
            Assert.Equal(new[] { 0.1 }, written);
        }

        [Fact]
        public void SwitchesTheAutomatedMode()
        {
            ILoadLockAutomatedMode mode = Device(Create(SpecimenExchangeMechanism.WaferRobot)).AutomatedMode;
            List<string> raised = new List<string>();
            mode.TargetValueChanged += (sender, e) => raised.Add("target " + e.Data);
            mode.ActualValueChanged += (sender, e) => raised.Add("actual " + e.Data);

            // Target and actual are separate values, each raising its own event in the order
            // written.
            mode.TargetValue = true;
            mode.ActualValue = true;

            Assert.True(mode.IsControllable);
            Assert.Equal(new[] { "target True", "actual True" }, raised);
        }

        [Fact]
        public void ClosesAValveOnceItIsStartable()
        {
            bool closed = false;
            ValveClose valveClose = new ValveClose(() => closed = true);

            // A new valve is not startable, so Start throws until SetIsStartable(true) is called.
            Assert.Throws<InvalidOperationException>(() => valveClose.Start());
            valveClose.SetIsStartable(true);
            valveClose.Start();
            Assert.True(closed);
        }

        #endregion
    }
}
