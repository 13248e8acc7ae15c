/*
 * Holds the published specimen-exchange state, which starts as InSteadyState. ActualValue reads
 * that state. SetSpecimenExchangeState changes it and raises ActualValueChanged with the new
 * state, but only when the value actually differs.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class SpecimenExchange : IsAvailableDefault, ISpecimenExchangeState
    {
        #region Private members

        private SpecimenExchangeState actualValue = SpecimenExchangeState.InSteadyState;
        private SpecimenExchangeState publishedState;

        #endregion
        #region Constructor

        public SpecimenExchange()
        {
            this.publishedState = SpecimenExchangeState.InSteadyState;
        }

        #endregion

        #region ISpecimenExchangeState-IActualValue Members

        public SpecimenExchangeState ActualValue
        {
            get { return publishedState; }
        }

        /// <summary>
        /// Sets the state of the specimen exchange.
        /// </summary>
        /// <param name="state">The state.</param>
        public void SetSpecimenExchangeState(SpecimenExchangeState state)
        {
            // Setting the current state again raises nothing, so subscribers see only real
            // transitions.
            if (publishedState != state)
            {
                publishedState = state;
                // The delegate is copied to a local before the null check, so a subscriber
                // detaching between the check and the call cannot cause a null invocation.
                EventHandler<Rendario.EventArgs<SpecimenExchangeState>> handler = this.ActualValueChanged;
                if (handler != null)
                {
                    handler(this, new Rendario.EventArgs<SpecimenExchangeState>(state));
                }
            }
        }

        public event EventHandler<Rendario.EventArgs<Rendario.Applications.SAL.SpecimenExchangeState>> ActualValueChanged;

        #endregion
    }
}
