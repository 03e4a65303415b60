/*
 * Tracks a tab's navigation lifecycle for its view: each navigation builds fresh
 * SubTabNavigationArgs from the parameters and sets State to NavigatedTo, a later activation moves
 * it to Reactivated, and leaving resets it to None. Deep-link events are replayed as navigations,
 * but only while the tab is active.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Views.ContentViews.TabControl;
using ThreadOption = Prism.Events.ThreadOption;

namespace QuaveRa.App.Member.Shared.Views
{
    public class TabViewModel : ViewModelBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SubTabNavigationArgs _subTabNavigationArgs;
        public SubTabNavigationArgs SubTabNavigationArgs
        {
            get => _subTabNavigationArgs;
            private set
            {
                if (Equals(_subTabNavigationArgs, value)) return;
                _subTabNavigationArgs = value;
                OnPropertyChanged();
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private TabState _state = TabState.None;
        public TabState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;
                _state = value;
                OnPropertyChanged();
            }
        }

        public TabViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            this.SubscribeToEvent<DeepLinkToTabEvent, INavigationParameters>(n =>
            {
                // Deep links arriving while the tab is inactive are dropped, not queued.
                if (IsActive)
                {
                    OnNavigatedTo(n);
                }

                return Task.CompletedTask;
            }, ThreadOption.UIThread);
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // A new instance each time means the reference-equality check in the setter always
            // passes, so a change is raised even for identical parameters.
            var args = new SubTabNavigationArgs {Parameters = parameters};

            if (parameters.TryGetValue("Tab", out string selectedTab))
            {
                // Without a "Tab" value, Id stays null.
                args.Id = selectedTab;
            }

            SubTabNavigationArgs = args;
            // State and args are set before base handling runs, so anything it triggers already
            // sees them.
            State = TabState.NavigatedTo;

            await base.OnNavigatedToAsync(parameters);
        }

        protected override Task OnIsActiveChangedAsync()
        {
            // Example: after navigating in, State is NavigatedTo; when the tab becomes active
            // again, it changes to Reactivated. Further toggles leave it there until the tab is
            // navigated away from.
            if (State == TabState.NavigatedTo && IsActive)
            {
                State = TabState.Reactivated;
            }
            
            return base.OnIsActiveChangedAsync();
        }

        public override Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            State = TabState.None;

            return base.OnNavigatedFromAsync(parameters);
        }
    }

    public class SubTabNavigationArgs
    {
        public string Id
        {
            get;
            set;
        }

        public INavigationParameters Parameters
        {
            get;
            set;
        }
    }
}
