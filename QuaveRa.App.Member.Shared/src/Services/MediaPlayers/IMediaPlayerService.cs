/*
 * Creates LibVLCSharp MediaPlayer instances for video URLs; the LibVlc instance is exposed only as
 * object.
 */
using LibVLCSharp.Shared;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
    public interface IMediaPlayerService
    {
        object LibVlc { get; }

        MediaPlayer CreateMediaPlayer(string videoUrl);
    }
}
