// Stand-in for Microcharts.Orientation: how a chart's labels are written.
namespace Microcharts
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
