/*
 * A Xamarin.Forms content view whose whole layout comes from its paired XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class DefaultListViewPaddingFooter : ContentView
    {
        public DefaultListViewPaddingFooter()
        {
            // Loads the XAML-declared children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
