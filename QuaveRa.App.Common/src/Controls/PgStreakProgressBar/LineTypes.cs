/*
 * Tells apart the foreground and background lines of PgStreakProgressBar.
 */
namespace QuaveRa.App.Common.Controls.PgStreakProgressBar
{
    public enum LineTypes
    {
        ForegroundLine,
        BackgroundLine,
    }
}
