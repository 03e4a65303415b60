namespace QuaveRa.App.Common.Controls.VideoControl
{
    public enum VideoStatus
    {
        /// <summary>
        /// NotReady is zero, so it is the default until a status is set.
        /// </summary>
        NotReady,

        /// <summary>
        /// Video playing
        /// </summary>
        Playing,

        /// <summary>
        /// Video paused
        /// </summary>
        Paused
    }
}
