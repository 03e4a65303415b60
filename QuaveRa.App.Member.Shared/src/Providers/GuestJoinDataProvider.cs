using QuaveRa.App.Member.Shared.AppModels.Guest;

namespace QuaveRa.App.Member.Shared.Providers
{
    /// <summary>
    /// Holds the guest's details between the pages of the guest join flow (registered as a
    /// singleton, so every page sees the same guest).
    /// </summary>
    public class GuestJoinDataProvider : IGuestJoinDataProvider
    {
        public Guest GuestData { get; set; }
    }
}
