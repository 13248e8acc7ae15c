/*
 * The internal-robot wafer-presence value, an ActualValueDefault<SenseState> that starts as
 * NotPresent until something sets it.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SenseWaferInternalRobot : ActualValueDefault<SenseState>, ISenseWaferInternalRobot
    {
        #region Constructor
        
        public SenseWaferInternalRobot()
        {
            this.SetValue(SenseState.NotPresent); 
        }

        #endregion

    }
}
