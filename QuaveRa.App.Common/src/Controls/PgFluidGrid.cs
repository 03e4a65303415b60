/*
 * Lays out the items of a bound collection as a grid with a fixed number of equal-width columns.
 * It builds a new Grid each time ItemsSource changes. The ItemsSource change callback calls
 * UpdateChildren, which sizes a Grid from Columns and the item count. It then fills the grid
 * through PopulateGrid with views created from ItemTemplate and makes that grid the layout's only
 * child. Every created view shares one TapGestureRecognizer, whose handler passes the tapped
 * view's binding context to ItemClickCommand. Only an ItemsSource change triggers a rebuild, so
 * ItemTemplate, Columns and the spacings must be set before ItemsSource is assigned.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using System.ComponentModel;
using System.Reactive.PlatformServices;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgFluidGrid : StackLayout, IDisposable
    {
        /// <summary>
        /// Defaults to one column and is read only during a rebuild. It must be at least 1, because
        /// zero makes the decimal division in UpdateChildren throw.
        /// </summary>
        public static readonly BindableProperty ColumnsProperty
            = BindableProperty.Create("ColumnsProperty", typeof(int), typeof(PgFluidGrid), 1);

        public static readonly BindableProperty DataTemplateProperty
            = BindableProperty.Create("DataTemplate", typeof(DataTemplate), typeof(PgFluidGrid), null);

        /// <summary>
        /// The only property with a change callback, so assigning a different collection is what
        /// rebuilds the grid.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ICollection",
                typeof(ICollection),
                typeof(PgFluidGrid),
                null,
                propertyChanged: UpdateChildren);

        public static readonly BindableProperty ItemClickCommandProperty
            = BindableProperty.Create("ItemClickCommand", typeof(ICommand), typeof(PgFrame), null);

        public static readonly BindableProperty ColumnSpacingProperty =
            BindableProperty.Create("ColumnSpacing", typeof(double), typeof(PgFluidGrid), 6d);

        public static readonly BindableProperty RowSpacingProperty =
            BindableProperty.Create("RowSpacing", typeof(double), typeof(PgFluidGrid), 6d);

        /// <summary>
        /// One recognizer instance is attached to every item view, so all taps go through
        /// SingleTapItem_Tapped.
        /// </summary>
        internal TapGestureRecognizer SingleTapItem;

        /// <summary>
        /// Starts at DateTimeOffset.MinValue, so the first tap always passes the one-second check.
        /// </summary>
        private DateTimeOffset _lastClickTime;

        public PgFluidGrid()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            SingleTapItem = new TapGestureRecognizer();
            SingleTapItem.Tapped += SingleTapItem_Tapped;
        }

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set
            {
                if (Equals(ItemClickCommand, value))
                    return;
                SetValue(ItemClickCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public int Columns
        {
            get => (int)GetValue(ColumnsProperty);
            set
            {
                if (Columns == value)
                    return;
                SetValue(ColumnsProperty, value);
                OnPropertyChanged();
            }
        }

        public double ColumnSpacing
        {
            get => (double)GetValue(ColumnSpacingProperty);
            set
            {
                if (ColumnSpacing == value)
                    return;
                SetValue(ColumnSpacingProperty, value);
                OnPropertyChanged();
            }
        }

        public double RowSpacing
        {
            get => (double)GetValue(RowSpacingProperty);
            set
            {
                if (RowSpacing == value)
                    return;
                SetValue(RowSpacingProperty, value);
                OnPropertyChanged();
            }
        }

        public ICollection ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set
            {
                if (Equals(ItemsSource, value))
                    return;
                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(DataTemplateProperty);
            set
            {
                if (Equals(ItemTemplate, value))
                    return;
                SetValue(DataTemplateProperty, value);
                OnPropertyChanged();
            }
        }

        private static void UpdateChildren(BindableObject bindable, object oldvalue, object newvalue)
        {
            // This is a reference comparison, so reassigning the same collection object does not
            // rebuild the grid, even if its contents have changed.
            if (oldvalue != newvalue)
            {
                UpdateChildren((PgFluidGrid)bindable, (ICollection)newvalue);
            }
        }

        // This is called when the items source is set
        public static void UpdateChildren(PgFluidGrid control, ICollection newItems)
        {
            // check for required template
            if (control.ItemTemplate == null)
                return;

            // Clear items
            if (newItems == null || newItems.Count == 0)
            {
                control.Children.Clear();
            }
            else
            {
                // read number of colums
                var cols = control.Columns;

                // The cast to decimal keeps the fraction before rounding up. For example, 7 items
                // in 3 columns give ceiling(2.33) = 3 rows, where integer division would give 2.
                var rows = Math.Ceiling((decimal)newItems.Count / cols);

                // create grid
                var grid = CreateSizedGrid(cols, (int)rows, control.RowSpacing, control.ColumnSpacing);

                // populate it with items
                PopulateGrid(control, newItems, cols, grid);

                if (grid.Height > -1)
                {
                    // resize based on grid height
                    control.HeightRequest = grid.Height;
                }

                // Clearing first leaves the new grid as the only child and drops the views from
                // any previous build.
                control.Children.Clear();
                control.Children.Add(grid);
            }
        }

        // populte the grid with all items
        private static void PopulateGrid(PgFluidGrid control, ICollection newItems, int gridWidth, Grid grid)
        {
            var colNr = 0;
            var rowNr = 0;
            foreach (var item in newItems)
            {
                // A DataTemplateSelector picks a template per item, with a null container. Any
                // other template is used as it is for every item.
                var content = (control.ItemTemplate as DataTemplateSelector)?.SelectTemplate(item, null) ??
                              control.ItemTemplate;

                // Content that is not a ViewCell is skipped and takes no grid position, so the
                // next item fills that slot.
                if (content.CreateContent() is ViewCell cell)
                {
                    // The wrap happens before placing an item. With 3 columns, items 0–2 go to row
                    // 0 at columns 0–2, and item 3 resets to column 0 on row 1.
                    if (colNr == gridWidth)
                    {
                        colNr = 0;
                        rowNr++;
                    }

                    cell.View.BindingContext = item;
                    cell.View.GestureRecognizers.Add(control.SingleTapItem);
                    grid.Children.Add(cell.View, colNr, rowNr);

                    colNr++;
                }
            }
        }

        /// <summary>
        /// Star columns share the width equally, and Auto rows take the height of their tallest
        /// content.
        /// </summary>
        private static Grid CreateSizedGrid(int cols, int rows, double rowSpacing, double columnSpacing)
        {
            var layoutGrid = new Grid
            {
                RowSpacing = rowSpacing,
                ColumnSpacing = columnSpacing,
                Padding = 0,
                Margin = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            for (var col = 0; col < cols; col++)
                layoutGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            for (var row = 0; row < rows; row++)
                layoutGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            return layoutGrid;
        }

        private void SingleTapItem_Tapped(object sender, EventArgs e)
        {
            // ignore double taps
            if (SystemClock.UtcNow.Subtract(_lastClickTime).TotalSeconds < 1)
                return;

            // The time is recorded before the command checks, so a tap that runs nothing still
            // starts a new one-second window.
            _lastClickTime = SystemClock.UtcNow;

            // The tapped item's data is the binding context that PopulateGrid assigned to the
            // view.
            var item = (sender as BindableObject)?.BindingContext;

            if (sender == null || ItemClickCommand == null || !ItemClickCommand.CanExecute(item))
                return;

            ItemClickCommand.Execute(item);
        }

        public void Dispose()
        {
            // This detaches the handler but leaves the recognizer on the item views, so later taps
            // do nothing.
            if (SingleTapItem != null) SingleTapItem.Tapped -= SingleTapItem_Tapped;
        }
    }
}
