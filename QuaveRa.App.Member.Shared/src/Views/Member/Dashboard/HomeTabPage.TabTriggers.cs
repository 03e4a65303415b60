/*
 * Connects three dashboard tabs to view-model state and inserts tiles into the page with a
 * fade-in. Populate attaches selection triggers built by SelectedWhen and binds each tab's tap to
 * the shared SelectTabCommand, passing the tab's name. InsertTile builds a tile view and inserts
 * it inside CodeBehindHelper's error handler.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    public partial class HomeTabPage : ContentPage, IDestructible
    {
        private void Populate()
        {
            // Member and gym are also shown as selected whenever IsSingleColumn is true, whatever
            // SelectedTab holds; health has no such trigger.
            TabMember.Triggers.Add(SelectedWhen(nameof(HomeTabPageViewModel.IsSingleColumn), true));
            TabMember.Triggers.Add(SelectedWhen(nameof(HomeTabPageViewModel.SelectedTab), "member"));

            TabMember.SetBinding(TabView.TabTappedCommandProperty, nameof(HomeTabPageViewModel.SelectTabCommand));
            // Must equal the string the matching SelectedWhen trigger compares SelectedTab
            // against.
            TabMember.TabTappedCommandParameter = "member";

            TabHealth.SetBinding(VisualElement.IsVisibleProperty, nameof(HomeTabPageViewModel.IsHealthTabEnabled));
            TabHealth.Triggers.Add(SelectedWhen(nameof(HomeTabPageViewModel.SelectedTab), "health"));

            TabHealth.SetBinding(TabView.TabTappedCommandProperty, nameof(HomeTabPageViewModel.SelectTabCommand));
            TabHealth.TabTappedCommandParameter = "health";

            TabGym.Triggers.Add(SelectedWhen(nameof(HomeTabPageViewModel.IsSingleColumn), true));
            TabGym.Triggers.Add(SelectedWhen(nameof(HomeTabPageViewModel.SelectedTab), "gym"));

            TabGym.SetBinding(TabView.TabTappedCommandProperty, nameof(HomeTabPageViewModel.SelectTabCommand));
            TabGym.TabTappedCommandParameter = "gym";
        }

        private static DataTrigger SelectedWhen(string path, object value)
        {
            // The trigger only ever sets IsSelected to true; when the bound value stops matching,
            // the setter is undone.
            var trigger = new DataTrigger(typeof(TabView))
            {
                Binding = new Binding(path),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = TabView.IsSelectedProperty, Value = true });
            return trigger;
        }

        private async Task InsertTile(TileDetails details, int index)
        {
            await CodeBehindHelper.ExecuteWithErrorHandlerAsync(async () =>
            {
                var view = await CreateView(details);
                // FadeTo is not awaited, so the view is inserted while fading from zero to one.
                view.Opacity = 0;
                view.FadeTo(1);

                GetTileContainer(details).Children.Insert(index, view);
            });
        }
    }
}
