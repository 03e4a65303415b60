using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
    /// <summary>
    /// Call CloseAsync when background audio is no longer needed.
    /// </summary>
    public interface IBackgroundAudioService
    {
        /// <summary>
        /// Returns true if successful
        /// </summary>
        Task<bool> InitializeAsync();

        Task CloseAsync();
    }
}
