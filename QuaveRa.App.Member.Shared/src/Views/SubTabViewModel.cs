/*
 * Sub-tab view model whose navigation goes through the host page's navigation service when one is
 * set and its own otherwise, plus a feature-switch flag that subclasses can set.
 */
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views
{
    public class SubTabViewModel : ViewModelBase, ISubTabViewModel
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        INavigationService _hostPageNavigationService;

        public INavigationService HostPageNavigationService
        {
            get => _hostPageNavigationService;
            set
            {
                if (Equals(_hostPageNavigationService, value)) return;
                _hostPageNavigationService = value;
                // NavigationService is derived from this property, so its change is raised too for
                // bindings that read it.
                OnPropertyChanged(nameof(NavigationService));
                OnPropertyChanged();

                // As for tiles, the sub tab's navigation requests go through the host page's stack.
                SetHelperNavigationService(value);
            }
        }

        /// <summary>
        /// Setting the host service to null falls back to the base service.
        /// </summary>
        public override INavigationService NavigationService => HostPageNavigationService ?? base.NavigationService;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool _featureSwitchValue = true;
        public bool FeatureSwitchValue
        {
            get => _featureSwitchValue;
            protected set
            {
                if (_featureSwitchValue == value) return;
                _featureSwitchValue = value;
                OnPropertyChanged();
            }
        }

        public SubTabViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }
    }
}
