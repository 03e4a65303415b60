/*
 * Creates hardware-decoded media players for video URLs. One LibVLC instance is created lazily on
 * first use and shared by every later player; LibVlc stays null until then.
 */
using LibVLCSharp.Shared;

namespace QuaveRa.App.Member.Shared.Services.MediaPlayers
{
  public class MediaPlayerService : IMediaPlayerService
  {
    private LibVLC _libVLC;
    public object LibVlc => _libVLC;

    public MediaPlayer CreateMediaPlayer(string videoUrl)
    {
      if (_libVLC is null)
      {
        _libVLC = new LibVLC();
      }

      var media = new Media(_libVLC, videoUrl, FromType.FromLocation);

      var mediaPlayer = new MediaPlayer(media)
      {
        EnableHardwareDecoding = true
      };

      return mediaPlayer;
    }
  }
}
