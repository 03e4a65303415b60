/*
 * Two screen orientations; Portrait is the default value, zero.
 */
namespace QuaveRa.App.Common.Controls
{
    public enum ScreenOrientation
    {
        Portrait,
        Landscape,
    }
}
