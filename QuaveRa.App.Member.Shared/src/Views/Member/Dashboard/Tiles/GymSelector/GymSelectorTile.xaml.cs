/*
 * Xamarin.Forms view for the gym selector tile; its code-behind does nothing but build the layout
 * declared in XAML.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Navigation.MemberGym;
using QuaveRa.App.Member.Shared.Services.Gyms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymSelector
{
    [DesignTimeVisible(true)]
    public partial class GymSelectorTile : ContentView
    {
        public GymSelectorTile()
        {
            // Creates the controls declared in the paired XAML file; without this call the view
            // would render empty.
            InitializeComponent();
        }
    }
}
