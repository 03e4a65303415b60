/*
 * A XAML-built content view whose only added feature is a write-only setter for its header
 * element's background colour.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    public partial class ActivitySearchHeaderView : ContentView
    {
        public ActivitySearchHeaderView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has no getter or stored value; works only after InitializeComponent has created
        /// HeaderView.
        /// </summary>
        public Color HeaderViewBackgroundColor { set => HeaderView.BackgroundColor = value; }

    }
}
