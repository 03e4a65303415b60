/*
 * Seven analytics categories covering selection, login, sharing, viewing, app open and video
 * start/stop.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public enum TrackingCategory
	{
		SelectedItem,
		Login,
		Share,
		ViewItem,
		AppOpen,
		VideoStarted,
		VideoStopped
	}
}
