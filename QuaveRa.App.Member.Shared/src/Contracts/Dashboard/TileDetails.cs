using System;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Contracts.Dashboard
{
    /// <summary>
    /// A tile of the home page dashboard: its view, view model, place and visibility, as a
    /// visibility rule decided it.
    /// </summary>
    public class TileDetails
    {
        /// <summary>
        /// The tile's view type; the dashboard creates it when the tile is shown.
        /// </summary>
        public Type View { get; set; }

        public IContentViewViewModel ViewModel { get; set; }

        /// <summary>
        /// The tile's place relative to the other tiles.
        /// </summary>
        public int Order { get; set; }

        public string AutomationId { get; set; }

        public bool IsVisible { get; set; }

        public bool IsFullWidth { get; set; }

        public bool IsFullHeight { get; set; }

        /// <summary>
        /// Set when the tile's rule threw, so the tile is hidden for that reason.
        /// </summary>
        public bool HadError { get; set; }
    }
}
