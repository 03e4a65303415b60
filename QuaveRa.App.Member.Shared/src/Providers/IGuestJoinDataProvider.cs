/*
 * Holds guest join data in a settable Guest property.
 */
using QuaveRa.App.Member.Shared.AppModels.Guest;

namespace QuaveRa.App.Member.Shared.Providers
{
    public interface IGuestJoinDataProvider
    {
        Guest GuestData { get; set; }
    }
}
