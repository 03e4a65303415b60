using System.Diagnostics.CodeAnalysis;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness.ContentViews
{
    public partial class GymInfoContentView : ContentView
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GymInfoContentView"/> class.
        /// </summary>
        public GymInfoContentView()
        {
            // Builds the capacity label and separator, shown only when GymCapacity is above zero,
            // and the mutually exclusive people-count and ten-or-fewer labels.
            InitializeComponent();
        }
        #endregion
    }
}
