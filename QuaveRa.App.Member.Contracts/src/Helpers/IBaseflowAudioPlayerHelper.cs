namespace QuaveRa.App.Member.Contracts.Helpers
{
    /// <summary>
    /// Provides methods to interact with the native Baseflow.Plugin.
    /// </summary>
    public interface IBaseflowAudioPlayerHelper
    {
        /// <summary>
        /// Tells the device to always show the platform specific UI for controlling audio playback.
        /// </summary>
        void AlwaysShowPlaybackControls();

        /// <summary>
        /// Dismisses audio notification from the task bar.
        /// </summary>
        void DismissNotification();
    }
}
