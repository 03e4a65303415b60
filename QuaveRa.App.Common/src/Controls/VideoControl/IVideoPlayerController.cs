/*
 * Contract for a video player's readable and writable playback status and duration.
 */
using System;

namespace QuaveRa.App.Common.Controls.VideoControl
{
    public interface IVideoPlayerController
    {
        VideoStatus Status { get; set; }

        TimeSpan Duration { get; set; }
    }
}
