/*
 * Base view model for dashboard tiles. It holds the tile's details and an enabled flag, and
 * exposes a tap command that can run only while the flag is set. Load and refresh wrap subclass
 * hooks so that exceptions go to HandleExceptionAsync instead of reaching the caller. A host page
 * can supply its own navigation service, which then takes the place of the base one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public class TileViewModelBase : ViewModelBase, IContentViewViewModel
    {

        public ICommand TileTappedCommand { get; }

        private TileDetails details;
        public TileDetails Details
        {
            get => details;
            set
            {
                if (Equals(details, value)) return;
                this.details = value;
                OnPropertyChanged(nameof(Details));
            }
        }

        private bool isEnabled = true;
        public bool IsEnabled
        {
            get => isEnabled;
            protected set
            {
                if (isEnabled == value) return;
                this.isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        private INavigationService _hostPageNavigationService;
        public INavigationService HostPageNavigationService
        {
            get => _hostPageNavigationService;
            set
            {
                if (Equals(_hostPageNavigationService, value)) return;
                _hostPageNavigationService = value;
                // NavigationService is computed from this property, so bindings on it must be
                // notified as well.
                OnPropertyChanged(nameof(NavigationService));
                OnPropertyChanged(nameof(HostPageNavigationService));

                SetHelperNavigationService(value);
            }
        }
        /// <summary>
        /// If no host service has been set (null), the base class service is used.
        /// </summary>
        public override INavigationService NavigationService => HostPageNavigationService ?? base.NavigationService;
        
        public TileViewModelBase(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            // ObservesCanExecute re-checks IsEnabled whenever that property raises
            // PropertyChanged, so the command is disabled while IsEnabled is false.
            TileTappedCommand = this.HandledByPrismAsync<object>(TileTappedAsync)
                                    .ObservesCanExecute(() => IsEnabled);
        }

        /// <summary>
        /// The default tap does nothing; subclasses override it to react to the tap.
        /// </summary>
        internal virtual async Task TileTappedAsync(object commandParameter)
        {
            await Task.CompletedTask;
        }

        public async Task LoadDataAsync()
        {
            try
            {
                await OnLoadDataAsync();
            }
            catch(Exception e)
            {
                // Exceptions from OnLoadDataAsync overrides end here, so callers of LoadDataAsync
                // do not receive them.
                await HandleExceptionAsync(e);
            }
        }
        protected virtual Task OnLoadDataAsync() => Task.CompletedTask;

        public async Task RefreshDataAsync()
        {
            try
            {
                await OnRefreshDataAsync();
            }
            catch (Exception e)
            {
                await HandleExceptionAsync(e);
            }
        }
        protected virtual Task OnRefreshDataAsync() => Task.CompletedTask;
        
        protected Task ExecuteBackgroundWorkAsync(Func<Task> task)
        {
            // The work runs on a thread pool thread through ExecuteTaskAsync; the returned task
            // completes once that call finishes.
            return Task.Run(async () =>
     {
         await ExecuteTaskAsync(task);
     });
        }
    }
}
