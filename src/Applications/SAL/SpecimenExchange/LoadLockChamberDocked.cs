/*
 * Boolean docked state that adds no members to ActualValueDefault<bool> and inherits all its
 * behavior.
 */
using Rendario.Applications.SAL.Infrastructure;

namespace Rendario.Applications.SAL.SpecimenExchange
{
    internal class LoadLockChamberDocked : ActualValueDefault<bool>, ILoadLockChamberDocked
    {

    }
}
