namespace QuaveRa.App.Member.Shared.Views.ContentViews;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Enumerations;
using QuaveRa.App.Common.Extensions;
using QuaveRa.App.Member.Shared.Views.ContentViews.TabControl;
using Prism.Ioc;
using Xamarin.Forms;

/// <summary>
/// Class PgTabControl.
/// </summary>
/// <seealso cref="ContentView" />
public partial class PgTabControl : ContentView
{
    /// <summary>
    /// The tab items property
    /// </summary>
    public static readonly BindableProperty TabItemsProperty =
        BindableProperty.Create(nameof(TabItems), typeof(TabItem[]), typeof(PgTabControl));

    /// <summary>
    /// The state property
    /// </summary>
    public static readonly BindableProperty StateProperty =
        BindableProperty.Create(nameof(State), typeof(TabState), typeof(PgTabControl), null, propertyChanged: StatePropertyChanged);

    /// <summary>
    /// The deep link property
    /// </summary>
    public static readonly BindableProperty DeepLinkProperty =
        BindableProperty.Create(nameof(DeepLink), typeof(SubTabNavigationArgs), typeof(PgTabControl));

    /// <summary>
    /// The current tab item
    /// </summary>
    private TabItem currentTabItem;

    /// <summary>
    /// Invoked when [tab changed].
    /// </summary>
    public EventHandler<TabChangedEventArgs> TabChanged;

    /// <summary>
    /// Invoked when [tab deactivated].
    /// </summary>
    public EventHandler TabDeactivated;

    /// <summary>
    /// Gets or sets the loaded tab items.
    /// </summary>
    /// <value>The loaded tab items.</value>
    public List<TabItem> LoadedTabItems = new List<TabItem>();

    /// <summary>
    /// Initializes a new instance of the <see cref="PgTabControl"/> class.
    /// </summary>
    public PgTabControl()
    {
        // Tabs are built only when the binding context changes to a ViewModelBase, so the child
        // views from the XAML must exist before this handler can fire.
        this.InitializeComponent();
        this.BindingContextChanged += this.PgTabControl_BindingContextChanged;
    }

    /// <summary>
    /// Gets the container.
    /// </summary>
    /// <value>The container.</value>
    public IContainerProvider Container => Common.Ioc.ContainerProvider.Container;

    /// <summary>
    /// Gets or sets the current tab item.
    /// </summary>
    /// <value>The current tab item.</value>
#pragma warning disable CA1721 // Property names should not match get methods
    public TabItem CurrentTabItem
#pragma warning restore CA1721 // Property names should not match get methods
    {
        get => this.currentTabItem;
        set
        {
            if (Equals(this.currentTabItem, value))
            {
                return;
            }

            this.currentTabItem = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the tab items.
    /// </summary>
    /// <value>The tab items.</value>
    public TabItem[] TabItems
    {
        get => (TabItem[])this.GetValue(TabItemsProperty);
        set
        {
            if (Equals(this.TabItems, value))
            {
                return;
            }

            this.SetValue(TabItemsProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    /// <value>The state.</value>
    public TabState State
    {
        get => (TabState)this.GetValue(StateProperty);
        set
        {
            if (this.State == value)
            {
                return;
            }

            this.SetValue(StateProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets the deep link.
    /// </summary>
    /// <value>The deep link.</value>
    public SubTabNavigationArgs DeepLink
    {
        get => (SubTabNavigationArgs)this.GetValue(DeepLinkProperty);
        set
        {
            if (Equals(this.DeepLink, value))
            {
                return;
            }

            this.SetValue(DeepLinkProperty, value);
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Sets the new content.
    /// </summary>
    /// <param name="tab">The tab.</param>
    public void SetNewContent(TabItem tab = null)
    {
        // With no argument the current tab is shown again. If no tab is current, for example when
        // no tab's feature switch is on, nothing is changed.
        if (tab == null)
        {
            tab = this.CurrentTabItem;
            if (tab == null)
            {
                return;
            }
        }

        // The property setter already ignores an equal value. This check only avoids a redundant
        // set.
        if (this.CurrentTabItem != tab)
        {
            this.CurrentTabItem = tab;
        }

        // Bars listen to TabChanged to update their own look. It is raised before content is
        // swapped, so bars reflect the new tab even if the view model call below fails.
        this.TabChanged?.Invoke(this, new TabChangedEventArgs { Id = tab.DeepLinkId });

        // When the deep link carries a "navigationStack" parameter, the tab's view model is
        // notified on the calling thread, so it finishes before content is shown. Otherwise the
        // notification runs on a pool thread and may finish after the content appears.
        if (this.DeepLink?.Parameters.ContainsKey("navigationStack") ?? false)
        {
            tab.GetViewModelInstance().OnNavigatedTo(this.DeepLink?.Parameters);
        }
        else
        {
            Task.Run(() => tab.GetViewModelInstance().OnNavigatedTo(this.DeepLink?.Parameters));
        }

        // This reads CurrentTabItem rather than tab. The two are equal here because of the
        // assignment above.
        this.ContentContainer.Content = this.CurrentTabItem.Content;
    }

    /// <summary>
    /// Creates the tab items.
    /// </summary>
    /// <param name="tabvm">The tabvm.</param>
    private void CreateTabItems(ViewModelBase tabvm)
    {
        // Clearing first resets the current tab and drops all TabChanged subscribers, so bars from
        // an earlier build stop receiving tab changes. Subscribers to TabDeactivated and
        // OnTabSelected are not removed.
        this.ClearTabView();

        if (this.TabItems.Any())
        {
            var bars = new List<PgTabBarItem>();
            this.LoadedTabItems.Clear();
            foreach (var tabItem in this.TabItems)
            {
                // Every tab's view model is resolved, even when its feature switch is off, because
                // the switch value is read from the view model itself.
                var tabVM = this.Container.Resolve(tabItem.ViewModel) as SubTabViewModel;
                tabVM.HostPageNavigationService = tabvm.NavigationService;
                if (tabVM.FeatureSwitchValue)
                {
                    // Initialization runs in the background and is not awaited, so a tab can be
                    // selected before its view model has finished initializing.
                    Task.Run(() => tabVM.OnInitializeAsync());
                    var bar = new PgTabBarItem(tabItem);
                    bar.OnTabSelected += this.OnTabSelected;
                    this.TabChanged += bar.OnTabChanged;
                    this.TabDeactivated += bar.OnTabDeactivated;
                    tabItem.SetViewModelInstance(tabVM);
                    tabItem.Content.BindingContext = tabVM;
                    this.LoadedTabItems.Add(tabItem);
                    bars.Add(bar);

                    // The first tab whose switch is on becomes current. For example, if tabs A, B
                    // and C are configured and A's switch is off, B is selected.
                    if (this.LoadedTabItems.IndexOf(tabItem) == 0)
                    {
                        this.CurrentTabItem = tabItem;
                    }
                }
            }

            // A bar row is added only when two or more tabs are loaded. With a single tab, only
            // its content is shown.
            if (bars.Count() > 1)
            {
                foreach (var bar in bars)
                {
                    // Each bar gets an equal star column. With three bars, each takes one third of
                    // the width.
                    this.TabBarContainer.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                    this.TabBarContainer.Children.Add(bar, bars.IndexOf(bar), 0);
                }
            }
        }
    }

    /// <summary>
    /// Propertys the changed.
    /// </summary>
    /// <param name="bindable">The bindable.</param>
    /// <param name="oldValue">The old value.</param>
    /// <param name="newValue">The new value.</param>
    private static void StatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (newValue is TabState state)
        {
            var view = (PgTabControl)bindable;

            if (state == TabState.NavigatedTo || state == TabState.Reactivated)
            {
                // A deep link whose Id matches a loaded tab makes that tab current. The bars are
                // deactivated first, so the linked tab's bar always changes to selected and raises
                // OnTabSelected once: its content is shown and its view model is notified once.
                var tab = view.LoadedTabItems.FirstOrDefault(x => view.DeepLink != null && x.DeepLinkId == view.DeepLink.Id);

                if (tab != null)
                {
                    view.TabDeactivated?.Invoke(view, EventArgs.Empty);
                    view.TabChanged?.Invoke(view, new TabChangedEventArgs { Id = tab.DeepLinkId });
                }
                else
                {
                    view.SetNewContent();
                }
            }
            else if (state == TabState.None)
            {
                // The state None is treated as leaving the host, and the bars are told to
                // deactivate.
                view.TabDeactivated?.Invoke(view, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Clear tabView.
    /// </summary>
    private void ClearTabView()
    {
        this.CurrentTabItem = null;
        this.TabChanged = null;
        this.TabBarContainer.Children.Clear();
        this.TabBarContainer.ColumnDefinitions.Clear();
        this.ContentContainer.Content = null;
    }

    /// <summary>
    /// Called when [tab selected].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The args.</param>
    private void OnTabSelected(object sender, TabChangedEventArgs args)
    {
        // Selections are matched by DeepLinkId. Ids that are unknown, or that belong to tabs whose
        // switch is off, are ignored.
        var tab = this.LoadedTabItems.FirstOrDefault(x => x.DeepLinkId == args.Id);

        if (tab != null)
        {
            this.SetNewContent(tab);
        }
    }

    // This method is triggered whenever control's binding context changes
    private void PgTabControl_BindingContextChanged(object sender, EventArgs e)
    {
        // Any other kind of binding context, including null, leaves the existing tabs in place.
        if (this.BindingContext is ViewModelBase viewModel)
        {
            this.CreateTabItems(viewModel);
        }
    }
}

/// <summary>
/// Class TabChangedEventArgs.
/// </summary>
/// <seealso cref="EventArgs" />
public class TabChangedEventArgs : EventArgs
{
    /// <summary>
    /// Gets or sets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public string Id { get; set; }
}
