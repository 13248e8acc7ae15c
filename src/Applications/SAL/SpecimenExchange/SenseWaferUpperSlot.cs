/*
 * The upper-slot wafer-presence value, an ActualValueDefault<SenseState> that starts as NotPresent
 * until it is set.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SenseWaferUpperSlot : ActualValueDefault<SenseState>, ISenseWaferUpperSlot
    {
        #region Constructor
        public SenseWaferUpperSlot()
        {
            this.SetValue(SenseState.NotPresent); 
        }
        #endregion
    }
}
