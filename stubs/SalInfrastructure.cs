// Stand-in for the SAL framework that hosts function groups (Rendario.Applications.SAL.Infrastructure): the base classes of values and
// actions, the proxy helper, the function group base, the offline configuration and the simulated vacuum chamber that src/ uses.
using System;
using System.Threading.Tasks;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Rendario.Applications.SAL.Infrastructure
{
    #region Availability

    public class IsAvailableDefault : IIsAvailable
    {
        public bool IsAvailable
        {
            get { return true; }
        }
    }

    public class IsAvailableWithHint : IIsAvailable
    {
        private bool isAvailable = true;

        public bool IsAvailable
        {
            get { return this.isAvailable; }
            set { this.isAvailable = value; }
        }
    }

    #endregion

    #region Actions

    /// <summary>
    /// An action runs its start notification when it is started while available and startable, and otherwise refuses.
    /// </summary>
    public class ActionDefault : IsAvailableWithHint, IAction
    {
        private readonly Action startNotification;
        private readonly string hint;
        private bool isStartable;

        public ActionDefault(Action startNotification)
            : this(startNotification, "Action")
        {
        }

        protected ActionDefault(Action startNotification, string hint)
        {
            this.startNotification = startNotification;
            this.hint = hint;
        }

        public bool IsStartable
        {
            get { return this.isStartable; }
        }

        public void SetIsStartable(bool isStartable)
        {
            this.isStartable = isStartable;
        }

        public void Start()
        {
            if (!this.IsAvailable || !this.isStartable)
            {
                throw new InvalidOperationException(string.Format("{0} is not available or not startable.", this.hint));
            }

            this.Run(this.startNotification);
        }

        protected virtual void Run(Action notification)
        {
            notification();
        }
    }

    public class ActionWithHint : ActionDefault
    {
        public ActionWithHint(Action startNotification, string hint)
            : base(startNotification, hint)
        {
        }
    }

    /// <summary>
    /// An action whose start notification runs in the background.
    /// </summary>
    public class ActionAsyncWithHint : ActionDefault
    {
        public ActionAsyncWithHint(Action startNotification)
            : base(startNotification, startNotification.Method.Name)
        {
        }

        protected override void Run(Action notification)
        {
            Task.Run(notification);
        }
    }

    #endregion

    #region Values

    public class ActualValueDefault<T> : IsAvailableDefault, IActualValue<T>
    {
        private T actualValue;

        public T ActualValue
        {
            get { return this.actualValue; }
        }

        public event EventHandler<EventArgs<T>> ActualValueChanged;

        public void SetValue(T value)
        {
            this.actualValue = value;
            EventHandler<EventArgs<T>> handler = this.ActualValueChanged;
            if (handler != null)
            {
                handler(this, new EventArgs<T>(value));
            }
        }
    }

    public class ActualValueWritableDefault<T> : ActualValueDefault<T>, IWritableActualValue<T>
    {
        public new T ActualValue
        {
            get { return base.ActualValue; }
            set { this.SetValue(value); }
        }
    }

    /// <summary>
    /// A boolean parameter of the object model; the owner and name only identify it in the real framework.
    /// </summary>
    public class ObjectModelParameterBoolean : ActualValueWritableDefault<bool>
    {
        public ObjectModelParameterBoolean(object owner, string name)
        {
        }
    }

    public class SalProxyHelper<TClass, TInterface>
        where TClass : TInterface
    {
        private readonly TClass classInstance;

        public SalProxyHelper(TClass classInstance)
        {
            this.classInstance = classInstance;
        }

        public TClass ClassInstance
        {
            get { return this.classInstance; }
        }

        public TInterface Proxy
        {
            get { return this.classInstance; }
        }
    }

    #endregion

    #region Function group and configuration

    public interface ISALConfiguration
    {
    }

    public interface ISessionInformation
    {
    }

    public abstract class FunctionGroup
    {
        protected FunctionGroup(ISALConfiguration configuration, ISessionInformation sessionInfo)
        {
        }
    }

    public class OffLineSalConfiguration : ISALConfiguration
    {
        private SpecimenExchangeMechanism loaderType;

        public SpecimenExchangeMechanism LoaderType
        {
            get { return this.loaderType; }
            set { this.loaderType = value; }
        }
    }

    public static class OffLineSalConfigurationSingleton
    {
        private static readonly OffLineSalConfiguration Configuration = new OffLineSalConfiguration();

        public static OffLineSalConfiguration GetConfiguration()
        {
            return Configuration;
        }
    }

    #endregion

    #region Simulation

    /// <summary>
    /// The simulated vacuum chamber: whether the load lock is docked, and a plain stand-in for the gas injection system.
    /// </summary>
    public static class VacuumAndWaferExchangeSimulation
    {
        private static readonly ActualValueDefault<bool> chamberDocked = new ActualValueDefault<bool>();

        public static ActualValueDefault<bool> ChamberDocked
        {
            get { return chamberDocked; }
        }

        public static void ResetGISSystem()
        {
            Logger.Write("Simulation: the gas injection system is reset.");
        }
    }

    #endregion
}
