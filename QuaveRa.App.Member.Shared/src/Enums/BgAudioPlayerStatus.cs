/*
 * Background audio player states, with no paused or stopped value.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum BgAudioPlayerStatus
    {
        Buffering, Loading, Playing
    }
}
