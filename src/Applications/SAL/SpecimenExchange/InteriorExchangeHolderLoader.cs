/*
 * Exposes an initialize action built from the given delegate. The constructor wraps the delegate
 * once in an InteriorExchangeInitialize, and Initialize returns that same instance every time.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    class InteriorExchangeHolderLoader : IsAvailableWithHint, IInternalExchangeHolderLoader
    {
        private readonly InteriorExchangeInitialize initialize;

        public InteriorExchangeHolderLoader(Action initialize)
        {
            this.initialize = new InteriorExchangeInitialize(initialize);
        }

        public IInitialize Initialize { get { return initialize; } }
    }
}
