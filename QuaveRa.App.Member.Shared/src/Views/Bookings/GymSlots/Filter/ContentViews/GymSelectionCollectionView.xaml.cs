/*
 * A reusable view that exposes a bindable item list and tap command, which its inner collection
 * view reads by binding to this control.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymSelectionCollectionView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GymSelectionCollectionView));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set
            {
                // Equal values return early, so neither SetValue nor the extra change notification
                // runs.
                if (Equals(ItemsSource, value))
                    return;

                SetValue(ItemsSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ItemTapCommandProperty =
            BindableProperty.Create(nameof(ItemTapCommand), typeof(ICommand), typeof(GymSelectionCollectionView));

        public ICommand ItemTapCommand
        {
            get => (ICommand)GetValue(ItemTapCommandProperty);
            set
            {
                if (Equals(ItemTapCommand, value))
                    return;

                SetValue(ItemTapCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public GymSelectionCollectionView()
        {
            InitializeComponent();

            // Pointing the inner view at this control makes its bindings resolve ItemsSource and
            // ItemTapCommand here, not on the inherited page context; it must follow
            // InitializeComponent, which creates CollectionView.
            CollectionView.BindingContext = this;
        }
    }
}
