using QuaveRa.App.Common.Contracts.Contracts;
using System;

namespace QuaveRa.App.Member.Contracts.DashboardTiles
{
    /// <summary>
    /// Represents the UI details that this object will add to the home page dashboard.
    /// </summary>
    public class TileDetails
    {
        /// <summary>
        /// Gets or sets the XAML file type to add to the dashboard.
        /// </summary>
        public Type View { get; set; }

        /// <summary>
        /// Gets or sets the view model for this UI element.
        /// </summary>
        public IContentViewViewModel ViewModel { get; set; }

        /// <summary>
        /// Gets or sets the relative order of this element to the others on the page.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Gets or sets the automation ID set in the XAML to allow Appium to find the view.
        /// </summary>
        public string AutomationId { get; set; }

        /// <summary>
        /// Gets or sets a flag that controls if this tile should be visible.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Gets or sets a flag that controls if this tile should be full width.
        /// </summary>
        public bool IsFullWidth { get; set; }

        /// <summary>
        /// Gets or sets a flag that controls if this tile should be full height.
        /// </summary>
        public bool IsFullHeight { get; set; }
    }
}
