/*
 * Reports screen height and width in pixels as doubles.
 */
namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IDisplayMetricsService
    {
        double HeightInPixels { get; }

        double WidthInPixels { get; }
    }
}
