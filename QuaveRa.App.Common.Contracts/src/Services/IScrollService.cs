/*
 * Takes a Xamarin.Forms ListView through Configure; ScrollTo names an item, a group, a
 * ScrollToPosition and whether to animate.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IScrollService
	{
		void Configure(ListView listView);
		void ScrollTo(object item, object group, ScrollToPosition position, bool animate);
	}
}
