/*
 * Mirrors three observable collections of tile details from the bound HomeTabPageViewModel into
 * three stack-layout containers on the page. When the view model or one of its collections is
 * swapped, or a collection raises a change, the change is put on a concurrent queue as
 * NotifyCollectionChangedEventArgs and an AutoResetEvent is set. A background loop drains that
 * queue in order and applies each change on the main thread: it builds tile views with their view
 * models, and inserts, removes, refreshes or clears them. The loop starts only when the
 * dashboard-tiles-ready event arrives, so changes queued earlier wait until then. Destroy stops
 * the loop and destroys the tile view models.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    public partial class HomeTabPage : ContentPage, IDestructible
    {
        /// <summary>
        /// Set only through CurrentViewModel, so its property-changed handler and the tile
        /// collections are attached and detached together.
        /// </summary>
        private HomeTabPageViewModel _currentViewModel;
        /// <summary>
        /// Pending tile changes in arrival order. Any thread that raises collection events can fill
        /// it, and only UIChangeTask drains it.
        /// </summary>
        private readonly ConcurrentQueue<NotifyCollectionChangedEventArgs> _changeQueue = new ConcurrentQueue<NotifyCollectionChangedEventArgs>();
        /// <summary>
        /// Wakes UIChangeTask when the queue is empty. Because it resets itself, a Set with no
        /// waiter stays signalled until the next wait.
        /// </summary>
        private readonly AutoResetEvent _changeEvent = new AutoResetEvent(false);
        /// <summary>
        /// Current collections for the YourGym, You and Health groups, at indexes 0, 1 and 2. Each
        /// non-null entry has TileCollection_CollectionChanged attached.
        /// </summary>
        private readonly ObservableCollection<TileDetails>[] _tiles = new ObservableCollection<TileDetails>[3];

        /// <summary>
        /// Milliseconds between successive tile insertions within one Add change.
        /// </summary>
        private const int InsertionDelayForAnimation = 100;
        /// <summary>
        /// Application resource key read in the constructor. When it is absent, the tile margin
        /// stays at all zeros.
        /// </summary>
        private const string DashboardTileMargin = "DashboardTileMargin";
        private readonly IDashboardConfigProvider _dashboardConfigProvider;
        /// <summary>
        /// Non-null only while the change loop runs. Cancelling it releases the loop's wait and
        /// ends the loop.
        /// </summary>
        private CancellationTokenSource _changeTokenSource;
        private SubscriptionToken _dashboardTilesReadyToken;
        private Thickness _dashboardTileMargin;

        private IContainerProvider Container => ContainerProvider.Container;

        /// <summary>
        /// False while no view model is bound.
        /// </summary>
        private bool IsSingleColumn => _currentViewModel?.IsSingleColumn ?? false;

        private bool IsHealthTabEnabled => _currentViewModel?.IsHealthTabEnabled ?? false;

        private HomeTabPageViewModel CurrentViewModel
        {
            set
            {
                if (_currentViewModel == value) { return; }

                // Nulling the old collections first queues the removal of their tiles and detaches
                // their handlers. The queue therefore removes old tiles before it adds the new
                // view model's tiles.
                if (_currentViewModel != null)
                {
                    YourGymTiles = null;
                    YouTiles = null;
                    HealthTiles = null;
                    _currentViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                }

                _currentViewModel = value;
                // Raised so anything bound to these page properties re-reads them for the new view
                // model.
                OnPropertyChanged(nameof(IsSingleColumn));
                OnPropertyChanged(nameof(IsHealthTabEnabled));
                OnPropertyChanged(nameof(CurrentViewModel));

                if (_currentViewModel != null)
                {
                    // Each assignment queues an Add of that collection's current tiles, starting
                    // at index 0.
                    YourGymTiles = _currentViewModel.TilesYourGym;
                    YouTiles = _currentViewModel.TilesYou;
                    HealthTiles = _currentViewModel.TilesYourHealth;

                    _currentViewModel.PropertyChanged += ViewModelOnPropertyChanged;
                }
            }
        }

        private ObservableCollection<TileDetails> YourGymTiles
        {
            get => _tiles[0];
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check and
                // reassigning the same instance does nothing.
                if (Equals(YourGymTiles, value)) { return; }

                SetTilesStorage(0, value);
                OnPropertyChanged(nameof(YourGymTiles));
            }
        }

        private ObservableCollection<TileDetails> YouTiles
        {
            get => _tiles[1];
            set
            {
                if (Equals(YouTiles, value)) { return; }

                SetTilesStorage(1, value);
                OnPropertyChanged(nameof(YouTiles));
            }
        }

        private ObservableCollection<TileDetails> HealthTiles
        {
            get => _tiles[2];
            set
            {
                if (Equals(HealthTiles, value)) { return; }

                SetTilesStorage(2, value);
                OnPropertyChanged(nameof(HealthTiles));
            }
        }

        //---------------------------------------------------------------------

        public HomeTabPage()
        {
            InitializeComponent();

            SubscribeToDashboardTilesReadyEvent();

            if (Application.Current.Resources.TryGetValue(DashboardTileMargin, out var value)) _dashboardTileMargin = (Thickness)value;
            _dashboardConfigProvider = Container.Resolve<IDashboardConfigProvider>();
            YourGymContainer.PropertyChanged += YourGymContainer_PropertyChanged;
        }

        //---------------------------------------------------------------------
        private void YourGymContainer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Publishes a tile refresh only for the exact HomeTabPageViewModel type, not a derived
            // one, and only when the YourGym container becomes visible.
            if (_currentViewModel?.GetType() == typeof(HomeTabPageViewModel) && e.PropertyName == "IsVisible" && YourGymContainer.IsVisible)
                _currentViewModel.PublishRefreshTileEvent();
        }

        //---------------------------------------------------------------------
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A binding context of any other type becomes null, which queues removal of every tile
            // and detaches the old view model.
            CurrentViewModel = BindingContext as HomeTabPageViewModel;
        }

        //---------------------------------------------------------------------
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is HomeTabPageViewModel viewModel)) return;

            // Handles the view model replacing a whole collection instance. Edits inside a
            // collection arrive through TileCollection_CollectionChanged instead.
            switch (e.PropertyName)
            {
                case nameof(viewModel.TilesYourGym):
                    YourGymTiles = viewModel.TilesYourGym;
                    break;
                case nameof(viewModel.TilesYou):
                    YouTiles = viewModel.TilesYou;
                    break;
                case nameof(viewModel.TilesYourHealth):
                    HealthTiles = viewModel.TilesYourHealth;
                    break;
            }
        }

        //---------------------------------------------------------------------
        private void SetTilesStorage(int index, ObservableCollection<TileDetails> value)
        {
            if (_tiles[index] == value) { return; }

            // The old tiles are queued as one Remove at index 0. Removing from the front once per
            // tile empties the views they produced: three tiles give three removals at index 0.
            if (_tiles[index] != null)
            {
                _tiles[index].CollectionChanged -= TileCollection_CollectionChanged;
                RemoveTiles(_tiles[index].ToArray());
            }

            _tiles[index] = value;

            if (_tiles[index] != null)
            {
                // The snapshot Add is queued before the handler is attached, so later edits to the
                // collection queue behind it.
                AddTiles(_tiles[index].ToArray());
                _tiles[index].CollectionChanged += TileCollection_CollectionChanged;
            }

            // Only signals the loop. Nothing is applied here, and nothing at all until
            // OnDashboardTilesReady has started the loop.
            ProcessChangeQueue();
        }

        //---------------------------------------------------------------------
        private void TileCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A reset carries no old items, so it is queued with the container that shows the
            // collection's tiles.
            if (e.Action == NotifyCollectionChangedAction.Reset)
                e = new TileResetEventArgs(GetCollectionContainer(sender));

            _changeQueue.Enqueue(e);
            ProcessChangeQueue();
        }

        //---------------------------------------------------------------------
        private async Task UIChangeTask(CancellationToken cancellationToken)
        {
            // Runs on a thread-pool thread. Each change is awaited fully before the next is
            // dequeued, so changes are applied one at a time in queue order.
            while (!cancellationToken.IsCancellationRequested)
            {
                if (_changeQueue.TryDequeue(out var change))
                    await ProcessChange(change, cancellationToken);
                else
                    WaitHandle.WaitAny(new WaitHandle[] {_changeEvent, cancellationToken.WaitHandle}, Timeout.InfiniteTimeSpan);
            }
        }

        //---------------------------------------------------------------------
        private void ProcessChangeQueue()
        {
            // Several Sets before the loop waits collapse into one wake-up. That is enough because
            // the loop drains the whole queue before it waits again.
            _changeEvent.Set();
        }

        //---------------------------------------------------------------------
        private async Task ProcessChange(NotifyCollectionChangedEventArgs e, CancellationToken cancellationToken)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Replace:
                    // A replace with the same details refreshes the existing tile's data and
                    // leaves its view in place; different details replace the tile's view.
                    for (var i = 0; i < e.NewItems.Count; i++)
                    {
                        var details = (TileDetails)e.NewItems[i];
                        var oldDetails = e.OldItems?[i] as TileDetails;
                        if (ReferenceEquals(details, oldDetails))
                        {
                            await UpdateAt(e.NewStartingIndex + i, details);
                        }
                        else
                        {
                            // For example, a different tile at index 2 removes the view at 2 and
                            // destroys its view model, then builds the new view and places it at
                            // 2.
                            await RemoveAt(e.NewStartingIndex + i, oldDetails);
                            await InsertAt(e.NewStartingIndex + i, details);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Only resets wrapped by TileCollection_CollectionChanged carry a container;
                    // any other reset is ignored.
                    if (e is TileResetEventArgs reset)
                    {
                        await ClearTiles(reset.Container);
                    }

                    break;
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems == null) { return; }

                    // Consecutive items go to consecutive positions: three items from index 2 are
                    // inserted at 2, 3 and 4.
                    var insertIndex = e.NewStartingIndex;
                    foreach (TileDetails details in e.NewItems)
                    {
                        await InsertAt(insertIndex++, details);
                        
                        // Add a delay to allow the tiles animations to start one after the other.
                        await Task.Delay(InsertionDelayForAnimation, cancellationToken);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems == null) { return; }

                    foreach (TileDetails details in e.OldItems)
                    {
                        // Every item is removed at the same starting index because each removal
                        // shifts the following views down. Two items removed from index 1 give two
                        // removals at index 1.
                        await RemoveAt(e.OldStartingIndex, details);
                    }
                    break;
            }
        }

        //---------------------------------------------------------------------
        private void SubscribeToDashboardTilesReadyEvent()
        {
            // Without a container nothing subscribes, so the event never starts the loop.
            var eventAggregator = this.Container?.Resolve<IEventAggregator>();

            _dashboardTilesReadyToken = eventAggregator?.GetEvent<DashboardTilesReadyEvent>().Subscribe(OnDashboardTilesReady);
        }

        /// <summary>
        /// A callback to be called when the dashboard tiles have been generated.
        /// </summary>
        public void OnDashboardTilesReady()
        {
            // Starts the change loop once; later events while it runs do nothing.
            if (_changeTokenSource == null)
            {
                _changeTokenSource = new CancellationTokenSource();
                Task.Run(() => UIChangeTask(_changeTokenSource.Token));
            }
        }

        //---------------------------------------------------------------------
        private void RemoveTiles(TileDetails[] tiles)
        {
            _changeQueue.Enqueue(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, tiles, 0));
        }

        //---------------------------------------------------------------------

        private void AddTiles(TileDetails[] tiles)
        {
            _changeQueue.Enqueue(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, tiles, 0));
        }

        //---------------------------------------------------------------------
        private PgStackLayout GetTileContainer(TileDetails details)
        {
            // The container follows the tile's tab as reported by the config provider for its
            // Order, not the collection the tile came from. An unknown tab falls back to YourGym.
            switch (_dashboardConfigProvider.GetParentTabOfTile(details.Order))
            {
                case Enums.DashboardTabs.YourGym:
                    return YourGymContainer;
                case Enums.DashboardTabs.You:
                    return YouContainer;
                case Enums.DashboardTabs.YourHealth:
                    return YourHealthContainer;
                default:
                    return YourGymContainer;
            }
        }

        //---------------------------------------------------------------------
        private Task UpdateAt(int index, TileDetails details)
        {
            // Keeps the existing view and only asks its view model to reload. Tiles whose view
            // model is not a TileViewModelBase are left unchanged.
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                if (details.ViewModel is TileViewModelBase tileVm)
                {
                    await tileVm.RefreshDataAsync();
                }
            });
        }

        //---------------------------------------------------------------------
        private Task InsertAt(int index, TileDetails details)
        {
            // The view is built and its data loaded before insertion, so a tile appears only after
            // LoadDataAsync completes.
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                var view = await CreateView(details);
                GetTileContainer(details).Children.Insert(index, view);
            });
        }

        //---------------------------------------------------------------------
        private Task ClearTiles(PgStackLayout container)
        {
            return Device.InvokeOnMainThreadAsync(() =>
            {
                // Destroys any view model found in a child's binding context, then removes all
                // children of the container.
                foreach (var child in container.Children.ToArray())
                {
                    if (child.BindingContext is ViewModelBase viewModel)
                    {
                        viewModel.Destroy();
                    }
                }

                container.Children.Clear();
            });
        }

        //---------------------------------------------------------------------
        private PgStackLayout GetCollectionContainer(object collection)
        {
            // Matches by reference against the current collections. Anything else, including the
            // YourGym collection, maps to YourGymContainer.
            if (ReferenceEquals(collection, YouTiles)) { return YouContainer; }
            if (ReferenceEquals(collection, HealthTiles)) { return YourHealthContainer; }
            return YourGymContainer;
        }

        //---------------------------------------------------------------------
        private sealed class TileResetEventArgs : NotifyCollectionChangedEventArgs
        {
            public TileResetEventArgs(PgStackLayout container) : base(NotifyCollectionChangedAction.Reset)
            {
                Container = container;
            }

            public PgStackLayout Container { get; }
        }

        //---------------------------------------------------------------------
        private Task RemoveAt(int index, TileDetails details)
        {
            return Device.InvokeOnMainThreadAsync(() =>
            {
                // The view model is the one CreateView stored on details. It is destroyed after
                // its view leaves the container.
                GetTileContainer(details).Children.RemoveAt(index);
                DestroyTileViewModel(details);
            });
        }

        //---------------------------------------------------------------------
        private async Task<View> CreateView(TileDetails details)
        {
            // The view type comes from details.View and is resolved from the container. A resolved
            // object that is not a ContentView gives null.
            ContentView view = Container?.Resolve(details.View) as ContentView;

            if (view != null)
            {
                // The view model type is looked up from the view's own type through
                // TileViewModelLocator, then resolved from the container.
                view.BindingContext = GetTileViewModel(view);

                if (view.BindingContext is TileViewModelBase tileVm)
                {
                    tileVm.HostPageNavigationService = _currentViewModel.NavigationService;
                    tileVm.IsActive = true;
                    tileVm.Details = details;
                    // Stored on details so UpdateAt, RemoveAt and the destroy methods can reach
                    // this view model later.
                    details.ViewModel = tileVm;

                    await tileVm.LoadDataAsync();

                    // Example: with DashboardTileMargin of 8 on every side, a full-height tile
                    // that is not full-width gets (8, 0, 8, 0). The bottom margin is always 0.
                    var margin = new Thickness(0, 0, 0, 0);
                    if (!details.IsFullWidth)
                    {
                        margin.Left = _dashboardTileMargin.Left;
                        margin.Right = _dashboardTileMargin.Right;
                    }

                    if (!details.IsFullHeight)
                    {
                        margin.Top = _dashboardTileMargin.Top;
                    }

                    view.Margin = margin;
                }

                // Made visible even when its view model is not a TileViewModelBase and so gets no
                // data load or margin.
                view.IsVisible = true;
            }

            return view;
        }

        //---------------------------------------------------------------------
        private object GetTileViewModel(View tileView)
        {
            Type viewModelType = TileViewModelLocator.GetTileViewModelType(tileView.GetType());
            return Container.Resolve(viewModelType);
        }

        /// <summary>
        /// Destory the tabs without waiting for the PagesMonitor detection.
        /// </summary>
        public void Destroy()
        {
            // Cancelling releases the loop's wait, so UIChangeTask leaves its loop and no further
            // changes are applied.
            _changeTokenSource?.Cancel();
            _changeTokenSource = null;

            // Disposing the token unsubscribes from DashboardTilesReadyEvent, so the event can no
            // longer start a loop.
            _dashboardTilesReadyToken?.Dispose();
            _dashboardTilesReadyToken = null;

            if (YourGymContainer != null)
            {
                YourGymContainer.PropertyChanged -= YourGymContainer_PropertyChanged;
            }

            // Destroys the view models of the tiles still in the current collections. Their views
            // and the collection handlers stay attached.
            DestroyTileViewModels(YourGymTiles);
            DestroyTileViewModels(YouTiles);
            DestroyTileViewModels(HealthTiles);
        }

        /// <summary>
        /// Destroy the tiles view models of the tile details
        /// </summary>
        private void DestroyTileViewModels(ObservableCollection<TileDetails> tileDetails)
        {
            if (tileDetails == null) { return; }

            foreach (TileDetails tile in tileDetails)
            {
                DestroyTileViewModel(tile);
            }
        }

        /// <summary>
        /// Destroy the tiles view models of the tile
        /// </summary>
        private static void DestroyTileViewModel(TileDetails tile)
        {
            // A null tile, or one that never received a view model, is skipped.
            if (tile?.ViewModel is ViewModelBase viewModel)
            {
                viewModel.Destroy();
            }
        }
    }
}
