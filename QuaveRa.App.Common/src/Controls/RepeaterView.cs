/*
 * Shows one child view per item of a collection, stacked with no spacing. Assigning ItemsSource or
 * ItemTemplate runs ItemsChanged, which clears every child and then calls ViewFor for each item in
 * enumeration order with a running row index. ViewFor builds the row from the template, binds the
 * item to it, and applies alternating background colors when both are set. Because the template
 * callback replays ItemsChanged with the current ItemsSource, the two properties can be set in
 * either order.
 */
using System.Collections;
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class RepeaterView : StackLayout
    {
        public RepeaterView()
        {
            // Rows are stacked with no gap between them.
            Spacing = 0;
        }

        /// <summary>
        /// The callback ignores its own old and new values and rebuilds from the current
        /// ItemsSource, so replacing the template regenerates every row; with a null template
        /// ViewFor returns null and no rows are added.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RepeaterView), propertyChanged: (bindable, oldValue, newValue) => RepeaterView.ItemsChanged(bindable, null, (bindable as RepeaterView)?.ItemsSource));
        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set
            {
                // An equal assignment returns early without touching the stored value.
                if (Equals(ItemTemplate, value))
                    return;

                SetValue(ItemTemplateProperty, value);
                OnPropertyChanged(nameof(ItemTemplate));
            }
        }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(ICollection), typeof(RepeaterView), propertyChanged: RepeaterView.ItemsChanged);
        public ICollection ItemsSource
        {
            get => (ICollection)GetValue(ItemsSourceProperty);
            set
            {
                if (Equals(ItemsSource, value))
                    return;

                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged(nameof(ItemsSource));
            }
        }

        public static readonly BindableProperty AlternatingColor1Property = BindableProperty.Create(nameof(AlternatingColor1), typeof(Color), typeof(RepeaterView));
        public Color? AlternatingColor1
        {
            get => (Color?)GetValue(AlternatingColor1Property);
            set
            {
                if (Equals(AlternatingColor1, value))
                    return;

                SetValue(AlternatingColor1Property, value);
                OnPropertyChanged(nameof(AlternatingColor1));
            }
        }

        public static readonly BindableProperty AlternatingColor2Property = BindableProperty.Create(nameof(AlternatingColor2), typeof(Color?), typeof(RepeaterView));
        public Color? AlternatingColor2
        {
            get => (Color?)GetValue(AlternatingColor2Property);
            set
            {
                if (Equals(AlternatingColor2, value))
                    return;

                SetValue(AlternatingColor2Property, value);
                OnPropertyChanged(nameof(AlternatingColor2));
            }
        }

        /// <summary>
        /// Returning null makes ItemsChanged skip the item. Example: with both colors set, indexes
        /// 0 and 2 get AlternatingColor1 and index 1 gets AlternatingColor2; if either color is
        /// null, the template's own background is kept.
        /// </summary>
        protected virtual View ViewFor(object item, int index)
        {
            View view = null;
            if (ItemTemplate != null)
            {
                var content = ItemTemplate.CreateContent();
                // A template may produce a View directly or a ViewCell, whose View is then used as
                // the row.
                view = (content is View) ? content as View : ((ViewCell)content).View;
                view.BindingContext = item;
                if (AlternatingColor1 != null && AlternatingColor2 != null)
                    view.BackgroundColor = (index % 2 == 0) ? AlternatingColor1.Value : AlternatingColor2.Value;
            }
            return view;
        }

        private static void ItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var port = bindable as RepeaterView;
            if (port == null)
                return;

            // Rebuilds only when a different collection instance or template is assigned, because the callback
            // fires on replacement; adding or removing items inside the same collection leaves the
            // rows unchanged. Clearing first also empties the view when the collection becomes
            // null.
            port.Children.Clear();
            var newCollection = (ICollection)newValue;
            if (newCollection == null)
                return;

            // The index advances for every item, including items whose view is null, so color
            // parity follows the item's position in the collection rather than the number of
            // children added.
            var rowIndex = 0;
            foreach (var item in newCollection)
            {
                var view = port.ViewFor(item, rowIndex++);
                if (view != null)
                    port.Children.Add(view);
            }
        }
    }
}
