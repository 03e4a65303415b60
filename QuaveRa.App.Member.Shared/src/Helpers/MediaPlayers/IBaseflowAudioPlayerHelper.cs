/*
 * Declares two parameterless audio player commands: keep the playback controls always shown, and
 * dismiss the player's notification.
 */
namespace QuaveRa.App.Member.Shared.Helpers.MediaPlayers
{
    public interface IBaseflowAudioPlayerHelper
    {
        void AlwaysShowPlaybackControls();

        void DismissNotification();
    }
}
