/*
 * Exposes switch boards, one global and one per gym id, both typed as object.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IFeatureSwitchService
    {
        object SwitchBoard { get; }
        
        object GymSwitchBoard(int gymId);
    }
}
