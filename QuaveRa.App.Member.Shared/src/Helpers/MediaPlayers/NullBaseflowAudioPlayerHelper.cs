/*
 * Audio player helper whose playback-control and notification calls do nothing.
 */
namespace QuaveRa.App.Member.Shared.Helpers.MediaPlayers
{
    public class NullBaseflowAudioPlayerHelper : IBaseflowAudioPlayerHelper
    {
        public void AlwaysShowPlaybackControls()
        {
        }

        public void DismissNotification()
        {
        }
    }
}
