/*
 * A Xamarin.Forms list header that holds a NodaTime date in a bindable property, and its XAML
 * content binds to the view itself to read it.
 */
using System.ComponentModel;
using NodaTime;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ListDateHeaderView : ContentView
    {
        public static readonly BindableProperty DateProperty = BindableProperty.Create(
            nameof(Date),
            typeof(LocalDate),
            typeof(ListDateHeaderView));

        public LocalDate Date
        {
            get => (LocalDate) GetValue(DateProperty);
            set
            {
                // An unchanged date returns early, so no change notice is raised.
                if (Date == value)
                {
                    return;
                }

                SetValue(DateProperty, value);
                OnPropertyChanged();
            }
        }

        public ListDateHeaderView()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which creates Content.
            Content.BindingContext = this;
        }
    }
}
