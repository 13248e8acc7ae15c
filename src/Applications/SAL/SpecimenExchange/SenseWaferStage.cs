/*
 * The stage wafer-presence value, an ActualValueDefault<SenseState> that starts as NotPresent
 * until it is set.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SenseWaferStage : ActualValueDefault<SenseState>, ISenseWaferStage
    {
        #region Constructor

        public SenseWaferStage()
        {
            this.SetValue(SenseState.NotPresent); 
        }

        #endregion
    }
}
