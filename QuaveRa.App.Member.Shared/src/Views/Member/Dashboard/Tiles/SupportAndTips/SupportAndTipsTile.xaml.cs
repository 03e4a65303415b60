namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips
{
    using System.ComponentModel;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Support and tips tile
    /// </summary>
    [DesignTimeVisible(true)]
    public partial class SupportAndTipsTile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SupportAndTipsTile" /> class.
        /// </summary>
        public SupportAndTipsTile()
        {
            // Loads the XAML; card taps find MessageSelectedCommand only when BindingContext is a
            // SupportAndTipsTileViewModel.
            this.InitializeComponent();
        }
    }
}
