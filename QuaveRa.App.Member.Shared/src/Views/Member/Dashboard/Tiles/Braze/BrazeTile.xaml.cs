/*
 * Exposes a bindable TrackingId string on a Xamarin.Forms view and copies each new non-null value
 * to the view's MainFrame element, so a binding set on the tile reaches the frame declared in its
 * XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class BrazeTile : ContentView
    {
        #region Properties

        /// <summary>
        /// The default is null, and the change callback runs for every effective change, whether it
        /// comes from a binding or from the property setter.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(
                nameof(TrackingId),
                typeof(string),
                typeof(BrazeTile),
                null,
                BindingMode.OneWay,
                null,
                TrackingIdPropertyChanged);

        public string TrackingId
        {
            get { return (string) GetValue(TrackingIdProperty); }
            set
            {
                // When the value is unchanged, both the set and the extra notification are
                // skipped.
                if (!string.Equals(TrackingId, value))
                {
                    SetValue(TrackingIdProperty, value);
                    OnPropertyChanged(nameof(TrackingId));
                }
            }
        }

        #endregion

        #region Constructor

        public BrazeTile()
        {
            // Builds MainFrame from the XAML, which the change callback writes to.
            InitializeComponent();
        }

        #endregion

        #region Property Changed Methods

        private static void TrackingIdPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null new value fails the string pattern, so the frame keeps its previous id and is
            // not cleared.
            if (bindable is BrazeTile brazeTile &&
                newvalue is string trackingId)
            {
                brazeTile.MainFrame.TrackingId = trackingId;
            }
        }

        #endregion
    }
}
