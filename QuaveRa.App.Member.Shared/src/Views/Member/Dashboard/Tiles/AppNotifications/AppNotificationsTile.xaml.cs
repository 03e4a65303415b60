/*
 * A Xamarin.Forms dashboard tile whose XAML is loaded on construction and which exposes its first
 * merged resource dictionary.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    public partial class AppNotificationsTile : ContentView
    {
        /// <summary>
        /// Yields null when Resources has no merged dictionaries.
        /// </summary>
        private ResourceDictionary _notificationStyles =>
            Resources.MergedDictionaries.FirstOrDefault() as ResourceDictionary;

        public AppNotificationsTile()
        {
            InitializeComponent();
        }
    }
}
