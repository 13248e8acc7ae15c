/*
 * The lower-slot wafer-presence value, an ActualValueDefault<SenseState> that starts as NotPresent
 * until it is set.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    public class SenseWaferLowerSlot : ActualValueDefault<SenseState>, ISenseWaferLowerSlot
    {
        #region Constructor
        
        public SenseWaferLowerSlot()
        {
            this.SetValue(SenseState.NotPresent); 
        }
        #endregion

    }
}
