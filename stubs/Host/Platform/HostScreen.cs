// Stand-in for Xamarin.Forms' Android renderers and the phone's screen: shows the app's pages (platform-enabled, laid out, appearing) and reads back what they show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace QuaveRa.Host.Platform
{
    public sealed class HostScreen
    {
        /// <summary>A list shows as many rows as a phone screen holds, about this many.</summary>
        private const int RealizedItems = 20;

        private readonly ConditionalWeakTable<Page, object> _rendered = new ConditionalWeakTable<Page, object>();
        private readonly ConditionalWeakTable<ItemsView, RealizedItemsView> _itemsViews = new ConditionalWeakTable<ItemsView, RealizedItemsView>();
        private List<Page> _shown = new List<Page>();
        private Application _application;
        private Action<IReadOnlyList<PageSnapshot>> _changed;
        private string _lastSeen;

        public Application Application => _application;

        /// <summary>Shows the application's pages; null: the app's process ended, and its pages are gone without a lifecycle call.</summary>
        internal void Show(Application application)
        {
            _application = application;
            _shown = new List<Page>();
            _lastSeen = null;
            lock (_rendered)
            {
                if (application != null && _changed != null)
                {
                    // Someone is looking: the new main thread takes over the look of the ended one.
                    HostPlatform.MainThread.StartTimer(TimeSpan.FromMilliseconds(100), Look);
                }
            }

            Update();
        }

        /// <summary>
        /// What a frame does on a device: each page on screen gets its renderers (platform-enabled elements,
        /// realized list items) and the screen's bounds, pages that came into view appear, pages that left disappear.
        /// </summary>
        internal void Update()
        {
            if (_application == null)
            {
                return;
            }

            var roots = Roots();
            foreach (var root in roots)
            {
                Render(root);
                var screen = new Rectangle(0, 0, HostDeviceInfo.Width, HostDeviceInfo.Height);
                if (root.Bounds != screen)
                {
                    root.Layout(screen);
                }
            }

            var shown = roots.SkipWhile((root, index) => roots.Skip(index + 1).Any(above => !(above is PopupPage)))
                             .SelectMany(Chain)
                             .ToList();
            foreach (var page in _shown.Where(p => !shown.Contains(p)).Reverse().ToList())
            {
                page.SendDisappearing();
            }

            var appeared = shown.Where(p => !_shown.Contains(p)).ToList();
            foreach (var page in appeared)
            {
                page.SendAppearing();
            }

            _shown = shown;
            if (appeared.Count > 0)
            {
                // Each page that comes into view is seen, however briefly it stays.
                Look();
            }
        }

        /// <summary>The pages on screen now, bottom first: the page under the top full-screen page is hidden, popups leave it in view.</summary>
        public IReadOnlyList<PageSnapshot> Describe()
        {
            return _shown.Where(p => !(p is IPageContainer<Page>) || Chain(p).Count() == 1)
                         .Select(p => new PageSnapshot(p, Texts(p).ToList(), Tabs(p)))
                         .ToList();
        }

        /// <summary>
        /// Told on the main thread, with what the screen shows, each time that changes (as a person looking at the
        /// phone every tenth of a second would see it).
        /// </summary>
        public event Action<IReadOnlyList<PageSnapshot>> Changed
        {
            add
            {
                lock (_rendered)
                {
                    var first = _changed == null;
                    _changed += value;
                    // A new looker is told what the screen shows at the next look, even if an earlier one saw it.
                    _lastSeen = null;
                    if (first)
                    {
                        HostPlatform.MainThread.StartTimer(TimeSpan.FromMilliseconds(100), Look);
                    }
                }
            }

            remove
            {
                lock (_rendered)
                {
                    _changed -= value;
                }
            }
        }

        /// <summary>Waits until the screen shows what the condition asks for; fails after the timeout, naming what it showed last.</summary>
        public async Task<IReadOnlyList<PageSnapshot>> WaitForAsync(Func<IReadOnlyList<PageSnapshot>, bool> condition, TimeSpan timeout)
        {
            var seen = new TaskCompletionSource<IReadOnlyList<PageSnapshot>>(TaskCreationOptions.RunContinuationsAsynchronously);
            void Check(IReadOnlyList<PageSnapshot> pages)
            {
                if (condition(pages))
                {
                    seen.TrySetResult(pages);
                }
            }

            Changed += Check;
            try
            {
                await HostPlatform.MainThread.InvokeAsync(() => Check(Describe()));
                if (await Task.WhenAny(seen.Task, Task.Delay(timeout)) != seen.Task)
                {
                    var last = await HostPlatform.MainThread.InvokeAsync(() => string.Join(Environment.NewLine, Describe()));
                    var crash = HostPlatform.MainThread.UnhandledExceptions.LastOrDefault();
                    throw new TimeoutException($"The screen did not show what was awaited within {timeout}. It shows:{Environment.NewLine}{last}"
                                               + (crash == null ? string.Empty : $"{Environment.NewLine}Last exception on the main thread: {crash}"));
                }

                return await seen.Task;
            }
            finally
            {
                Changed -= Check;
            }
        }

        private bool Look()
        {
            lock (_rendered)
            {
                if (_changed == null)
                {
                    return false;
                }
            }

            var pages = Describe();
            var seen = string.Join(Environment.NewLine, pages);
            if (seen != _lastSeen)
            {
                _lastSeen = seen;
                _changed?.Invoke(pages);
            }

            return true;
        }

        /// <summary>The page that has the user's attention: the top of the shown chain.</summary>
        public Page CurrentPage => _shown.LastOrDefault();

        private List<Page> Roots()
        {
            var main = _application.MainPage;
            if (main == null)
            {
                return new List<Page>();
            }

            var roots = new List<Page> { main };
            roots.AddRange(main.Navigation.ModalStack);
            return roots;
        }

        private static IEnumerable<Page> Chain(Page page)
        {
            while (page != null)
            {
                yield return page;
                page = page is FlyoutPage flyout ? flyout.Detail : (page as IPageContainer<Page>)?.CurrentPage;
            }
        }

        private void Render(Page root)
        {
            if (_rendered.TryGetValue(root, out _))
            {
                return;
            }

            _rendered.Add(root, null);
            root.DescendantAdded += (sender, args) => Enable(args.Element);
            Enable(root);
        }

        private void Enable(Element element)
        {
            if (element is VisualElement visual)
            {
                visual.IsPlatformEnabled = true;
            }

            if (element is ItemsView itemsView && !_itemsViews.TryGetValue(itemsView, out _))
            {
                _itemsViews.Add(itemsView, new RealizedItemsView(itemsView));
            }

            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Enable(child);
            }
        }

        private static IEnumerable<string> Texts(Element element)
        {
            if (element is VisualElement visual && (!visual.IsVisible || visual.Opacity <= 0))
            {
                yield break;
            }

            if (element is Page page)
            {
                foreach (var item in page.ToolbarItems)
                {
                    if (!string.IsNullOrWhiteSpace(item.Text))
                    {
                        yield return item.Text;
                    }
                }
            }

            string own = null;
            switch (element)
            {
                case Label label:
                    own = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    break;
                case Button button:
                    own = button.Text;
                    break;
                case Entry entry:
                    own = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.IsPassword ? new string('•', entry.Text.Length) : entry.Text;
                    break;
                case Editor editor:
                    own = string.IsNullOrEmpty(editor.Text) ? editor.Placeholder : editor.Text;
                    break;
                case SearchBar searchBar:
                    own = string.IsNullOrEmpty(searchBar.Text) ? searchBar.Placeholder : searchBar.Text;
                    break;
                case Picker picker:
                    own = picker.SelectedItem?.ToString() ?? picker.Title;
                    break;
            }

            if (!string.IsNullOrWhiteSpace(own))
            {
                yield return own.Trim();
            }

            IEnumerable<Element> children = ((IElementController)element).LogicalChildren;
            if (element is ListView listView)
            {
                children = listView.TemplatedItems.Take(RealizedItems).Select(CellContent).Where(e => e != null);
            }
            else if (element is Page && element is IPageContainer<Page>)
            {
                yield break;
            }

            foreach (var child in children.ToList())
            {
                foreach (var text in Texts(child))
                {
                    yield return text;
                }
            }
        }

        private static Element CellContent(Cell cell)
        {
            switch (cell)
            {
                case ViewCell viewCell:
                    return viewCell.View;
                case TextCell textCell:
                    return new Label { Text = string.Join(" ", new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrEmpty(t))) };
                default:
                    return null;
            }
        }

        private static IReadOnlyList<string> Tabs(Page page)
        {
            var tabbed = page.Parent as TabbedPage ?? (page.Parent as NavigationPage)?.Parent as TabbedPage;
            if (tabbed == null)
            {
                return Array.Empty<string>();
            }

            return tabbed.Children.Select(tab => tab == tabbed.CurrentPage ? $"[{tab.Title}]" : tab.Title).ToList();
        }

        /// <summary>What a RecyclerView's adapter does: one view from the item template for each item (up to a screenful), bound to its item.</summary>
        private sealed class RealizedItemsView
        {
            private readonly ItemsView _view;
            private readonly List<Element> _children = new List<Element>();
            private INotifyCollectionChanged _observed;
            private bool _pending;

            public RealizedItemsView(ItemsView view)
            {
                _view = view;
                view.PropertyChanged += OnPropertyChanged;
                Rebuild();
            }

            private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
                if (args.PropertyName == ItemsView.ItemsSourceProperty.PropertyName
                    || args.PropertyName == ItemsView.ItemTemplateProperty.PropertyName
                    || args.PropertyName == ItemsView.EmptyViewProperty.PropertyName)
                {
                    Schedule();
                }
            }

            private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args) => Schedule();

            private void Schedule()
            {
                if (_pending)
                {
                    return;
                }

                _pending = true;
                Device.BeginInvokeOnMainThread(Rebuild);
            }

            private void Rebuild()
            {
                _pending = false;
                if (_observed != null)
                {
                    _observed.CollectionChanged -= OnCollectionChanged;
                }

                _observed = _view.ItemsSource as INotifyCollectionChanged;
                if (_observed != null)
                {
                    _observed.CollectionChanged += OnCollectionChanged;
                }

                foreach (var child in _children)
                {
                    _view.RemoveLogicalChild(child);
                }

                _children.Clear();
                // A grouped list shows each group's header, then a row for each of the group's items.
                var rows = new List<(object Item, DataTemplate Template)>();
                foreach (var item in _view.ItemsSource ?? Array.Empty<object>())
                {
                    if (_view is GroupableItemsView { IsGrouped: true } groupable)
                    {
                        if (groupable.GroupHeaderTemplate != null)
                        {
                            rows.Add((item, groupable.GroupHeaderTemplate));
                        }

                        rows.AddRange(((IEnumerable)item).Cast<object>().Select(row => (row, _view.ItemTemplate)));
                    }
                    else
                    {
                        rows.Add((item, _view.ItemTemplate));
                    }
                }

                var items = rows.Take(RealizedItems).ToList();
                foreach (var (item, itemTemplate) in items)
                {
                    var template = itemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, _view) : itemTemplate;
                    var content = template?.CreateContent();
                    var view = content as View ?? (content as ViewCell)?.View
                               ?? new Label { Text = item?.ToString() };
                    // As an item's view holder does: the view takes its item before it joins the list, so that it
                    // never binds to the list's own binding context.
                    view.BindingContext = item;
                    _children.Add(view);
                    _view.AddLogicalChild(view);
                }

                if (items.Count == 0 && _view.EmptyView != null)
                {
                    var empty = _view.EmptyView as View ?? new Label { Text = _view.EmptyView.ToString() };
                    if (empty.Parent == null)
                    {
                        _children.Add(empty);
                        _view.AddLogicalChild(empty);
                    }
                }
            }
        }
    }

    /// <summary>One page as the screen shows it: its type, title, the tab bar it sits in, and its visible texts in order.</summary>
    public sealed class PageSnapshot
    {
        public PageSnapshot(Page page, IReadOnlyList<string> texts, IReadOnlyList<string> tabs)
        {
            Page = page;
            Texts = texts;
            Tabs = tabs;
        }

        public Page Page { get; }

        public string Title => Page.Title;

        public IReadOnlyList<string> Tabs { get; }

        public IReadOnlyList<string> Texts { get; }

        public override string ToString()
        {
            var lines = new List<string> { string.IsNullOrEmpty(Title) ? Page.GetType().Name : $"{Page.GetType().Name} \"{Title}\"" };
            if (Tabs.Count > 0)
            {
                lines.Add("  tabs: " + string.Join(" | ", Tabs));
            }

            lines.AddRange(Texts.Select(t => "  " + t.Replace("\n", " ")));
            return string.Join(Environment.NewLine, lines);
        }
    }
}
