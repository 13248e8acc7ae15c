// Stand-in for the SAL's public API (Rendario.Applications.SAL): the enums and the interfaces that src/ implements and its clients call.
using System;
using System.Collections.Generic;
using Rendario.Common.Quantities;

namespace Rendario.Applications.SAL
{
    #region Enums

    public enum SpecimenExchangeMechanism
    {
        LoadLock,
        Equipment_FrontEnd_Module,
        TransferModule,
        WaferRobot,
        WaferRobotLargeWafer,
        WaferHolderLoader
    }

    public enum SpecimenExchangeState
    {
        InSteadyState,
        PerformingNonTransferTask,
        Failure
    }

    public enum TransferObjectPresence
    {
        Absent,
        Present,
        Unknown
    }

    public enum LoadlockExternalExchangeDeviceState
    {
        InAtmosphere,
        InLoadlock
    }

    public enum SenseState
    {
        Present,
        Absent,
        NotPresent = Absent
    }

    public enum PostLoadAction
    {
        None
    }

    public enum SampleTrackingType
    {
        None
    }

    public enum ExchangeDeviceState
    {
    }

    #endregion

    #region Values and actions

    public interface IIsAvailable
    {
        bool IsAvailable { get; }
    }

    public interface IActualValue<T> : IIsAvailable
    {
        T ActualValue { get; }

        event EventHandler<EventArgs<T>> ActualValueChanged;
    }

    public interface IWritableActualValue<T> : IActualValue<T>
    {
        new T ActualValue { get; set; }
    }

    public interface ITargetValue<T> : IIsAvailable
    {
        T TargetValue { get; }

        bool IsControllable { get; }

        event EventHandler<EventArgs<T>> TargetValueChanged;
    }

    public interface IWritableTargetValue<T> : ITargetValue<T>
    {
        new T TargetValue { get; set; }
    }

    public interface IAction : IIsAvailable
    {
        bool IsStartable { get; }

        void Start();
    }

    public interface IInitialize : IAction
    {
    }

    public interface IPrepareForTransferLoad : IAction
    {
    }

    public interface IPrepareForTransferUnLoad : IAction
    {
    }

    public interface ITransferCompleteLoad : IAction
    {
    }

    public interface ITransferCompleteUnLoad : IAction
    {
    }

    public interface ILoadLockLoad : IAction
    {
    }

    public interface ILoadLockUnload : IAction
    {
    }

    public interface IValveClose : IAction
    {
    }

    #endregion

    #region Holders and samples

    public interface ISample
    {
        int Index { get; }
    }

    public interface IWaferSample : ISample
    {
        string BatchId { get; }

        string ContainerId { get; }

        string WaferId { get; }
    }

    public interface ISampleList : IEnumerable<ISample>
    {
        int ActiveSampleIndex { get; }

        ISample ActiveSample { get; set; }

        ISample this[int index] { get; }
    }

    public interface IHolderSample
    {
        string Name { get; }

        bool IsActive { get; }
    }

    public interface IHolderSampleList : IEnumerable<IHolderSample>
    {
        IHolderSample ActiveSample { get; }

        void SetActiveSample(string name);

        void SetActiveSample(string name, PostLoadAction postLoadAction);

        void SetActiveSample(IHolderSample holderSample, PostLoadAction postLoadAction);
    }

    public interface IHolder : IIsAvailable
    {
        int ID { get; }

        string Name { get; }

        bool CanFlipSamples { get; }

        bool CanHoldWafer { get; }

        Length WaferSizeForAutomatedLoading { get; }
    }

    public interface IWaferHolder : IHolder
    {
        string BatchId { get; }

        string ContainerId { get; }

        string WaferId { get; }
    }

    public interface IMultiSampleHolder2 : IWaferHolder
    {
        ISampleList Samples { get; }

        IHolderSampleList HolderSamples { get; }
    }

    public interface IHolderList : IIsAvailable, IEnumerable<IHolder>
    {
        IHolder CurrentHolder { get; }

        IHolder this[int id] { get; }

        bool IsHolderIdValid(int id);
    }

    #endregion

    #region Holder loader

    public interface IExternalExchangeState : IActualValue<LoadlockExternalExchangeDeviceState>
    {
    }

    public interface IHolderOnArm : IActualValue<TransferObjectPresence>, IWritableTargetValue<TransferObjectPresence>
    {
    }

    public interface IHolderOnStage : IActualValue<TransferObjectPresence>
    {
    }

    public interface IHolderInquiryID : IWritableActualValue<int>
    {
    }

    public interface ICanFlipSamples : IActualValue<bool>
    {
    }

    public interface ICanHoldWafer : IActualValue<bool>
    {
    }

    public interface IWaferCapacity : IActualValue<double>
    {
    }

    public interface IHolderNameInquiryID : IActualValue<string>
    {
    }

    public interface IIsHolderIDValid : IActualValue<bool>
    {
    }

    public interface IDefaultSample : IActualValue<string>
    {
    }

    public interface IHolderInquiry : IIsAvailable
    {
        IHolderInquiryID HolderInquiryID { get; }

        ICanFlipSamples CanFlipSamples { get; }

        ICanHoldWafer CanHoldWafer { get; }

        IWaferCapacity WaferCapacity { get; }

        IHolderNameInquiryID HolderNameInquiryID { get; }

        IIsHolderIDValid IsHolderIDValid { get; }

        IDefaultSample DefaultSample { get; }
    }

    public interface IExteriorExchange
    {
    }

    public interface IInteriorExchange
    {
    }

    public interface IExternalExchangeHolderLoader : IExteriorExchange
    {
        IExternalExchangeState ExternalExchangeState { get; }

        IHolderOnArm HolderOnArm { get; }

        IHolderOnStage HolderOnStage { get; }

        IHolderInquiry HolderInquiry { get; }

        IInitialize Initialize { get; }
    }

    public interface IInternalExchangeHolderLoader : IInteriorExchange
    {
        IInitialize Initialize { get; }
    }

    #endregion

    #region Wafer robot

    public interface IWaferTransferExchange
    {
        IPrepareForTransferLoad PrepareForTransferLoad { get; }

        IPrepareForTransferUnLoad PrepareForTransferUnLoad { get; }

        ITransferCompleteLoad TransferCompleteLoad { get; }

        ITransferCompleteUnLoad TransferCompleteUnLoad { get; }

        IAction Initialize { get; }
    }

    public interface IExteriorExchangeWafer : IExteriorExchange, IWaferTransferExchange
    {
    }

    public interface IInteriorExchangeWafer : IInteriorExchange, IWaferTransferExchange
    {
        IAction Extend { get; }

        IAction Retract { get; }

        IActualValue<bool> IsExtended { get; }
    }

    public interface ISense
    {
    }

    public interface ISenseWaferUpperSlot : IActualValue<SenseState>
    {
    }

    public interface ISenseWaferLowerSlot : IActualValue<SenseState>
    {
    }

    public interface ISenseWaferStage : IActualValue<SenseState>
    {
    }

    public interface ISenseWaferInternalRobot : IActualValue<SenseState>
    {
    }

    public interface ISenseWafer : ISense
    {
        ISenseWaferUpperSlot UpperSlot { get; }

        ISenseWaferLowerSlot LowerSlot { get; }

        ISenseWaferStage Stage { get; }

        ISenseWaferInternalRobot InternalRobot { get; }
    }

    #endregion

    #region Exchange devices and the specimen exchange

    public interface ILoadLockChamberDocked : IActualValue<bool>
    {
    }

    public interface ILoadLockAutomatedMode : IWritableActualValue<bool>, IWritableTargetValue<bool>
    {
    }

    public interface ILoadLockRecovery
    {
    }

    public interface IExchangeDevice
    {
    }

    public interface ILoadLockExchangeDevice : IExchangeDevice
    {
        ILoadLockAutomatedMode AutomatedMode { get; }

        ILoadLockChamberDocked ChamberDocked { get; }

        IExteriorExchange ExteriorExchange { get; }

        IInteriorExchange InteriorExchange { get; }

        ILoadLockLoad Load { get; }

        ILoadLockUnload Unload { get; }

        ISense Sense { get; }
    }

    public interface IExchangeDevices
    {
        IList<IExchangeDevice> Devices { get; }

        T GetExchangeDevice<T>() where T : IExchangeDevice;
    }

    public interface ISpecimenExchangeState : IActualValue<SpecimenExchangeState>
    {
    }

    public interface ISpecimenRadius : IActualValue<Length>, IWritableTargetValue<double>
    {
    }

    public interface ISpecimenExchange : IExchangeDevices
    {
        IHolder Holder { get; }

        IHolderList Holders { get; }

        IHolderList SampleHolders { get; }

        IExchangeDevices ExchangeDevices { get; }

        ISpecimenExchangeState SpecimenExchangeState { get; }

        ISpecimenRadius SpecimenRadius { get; }

        void Load();

        void LoadAsync();

        void Unload();

        void UnloadAsync();
    }

    #endregion
}
