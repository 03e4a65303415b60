/*
 * Reports screen height and width in pixels as read-only doubles.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IDisplayMetricsService
	{
		double HeightInPixels { get; }
		double WidthInPixels { get; }
	}
}
