/*
 * Background audio playback: initialize with a title and category, then play a URL, stop or close.
 * PlayAsync defaults restartIfAlreadyPlaying to false and resumeIfPaused to true.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
    public interface IBackgroundAudioPlayerService
    {
        Task InitializeAsync(string title, string category);

        Task PlayAsync(string url, bool restartIfAlreadyPlaying = false, bool resumeIfPaused = true);

        Task StopAsync();

        Task CloseAsync();
    }
}
