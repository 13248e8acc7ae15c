/*
 * A valve-close hinted action. It passes its start callback and the hint "ValveClose" to the base
 * and leaves startability at the base default.
 */
using System;
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.Vacuum
{
    public class ValveClose : ActionWithHint, IValveClose
    {
        public ValveClose(Action startNotification)
            : base(startNotification, "ValveClose")
        {

        }
    }   
}
