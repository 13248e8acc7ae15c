/*
 * Initialize action that passes its delegate and the name "InteriorExchangeInitialize" to
 * ActionWithHint and marks itself startable at once.
 */
using Rendario.Applications.SAL.Infrastructure;
using System;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class InteriorExchangeInitialize : ActionWithHint, IInitialize
    {
        public InteriorExchangeInitialize(Action startNotification)
            : base(startNotification, "InteriorExchangeInitialize")
        {
            SetIsStartable(true);
        }
    }
}
