// Stands in for Syncfusion's SfCarousel: a view that shows its selected item through the item template.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.SfCarousel.XForms
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(int selectedIndex)
        {
            SelectedIndex = selectedIndex;
        }

        public int SelectedIndex { get; }
    }

    /// <summary>
    /// Shows the item at SelectedIndex (what a swipe changes on a device), built from ItemTemplate with the item as
    /// its binding context, and raises SelectionChanged when the index changes.
    /// </summary>
    public class SfCarousel : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(SfCarousel),
            propertyChanged: (b, o, n) => ((SfCarousel)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(SfCarousel),
            propertyChanged: (b, o, n) => ((SfCarousel)b).ShowSelectedItem());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(SfCarousel), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfCarousel)b).OnSelectedIndexChanged((int)n));

        public static readonly BindableProperty SelectedItemOffsetProperty = BindableProperty.Create(
            nameof(SelectedItemOffset), typeof(double), typeof(SfCarousel), 0d);

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>Space between the selected item and its neighbours; only the selected item is shown here.</summary>
        public double SelectedItemOffset
        {
            get => (double)GetValue(SelectedItemOffsetProperty);
            set => SetValue(SelectedItemOffsetProperty, value);
        }

        private void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnItemsChanged;
            if (newItems is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnItemsChanged;
            ShowSelectedItem();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowSelectedItem();

        private void OnSelectedIndexChanged(int index)
        {
            ShowSelectedItem();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(index));
        }

        private void ShowSelectedItem()
        {
            var items = ItemsSource?.Cast<object>().ToList();
            var index = SelectedIndex;
            if (items == null || ItemTemplate == null || index < 0 || index >= items.Count)
            {
                Content = null;
                return;
            }

            var item = items[index];
            var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view != null)
                view.BindingContext = item;
            Content = view;
        }
    }
}
