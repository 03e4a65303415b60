/*
 * Code-behind for a XAML-compiled content view; its constructor only loads the layout defined in
 * the matching XAML.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthHeaderView : ContentView
    {
        public MonthHeaderView()
        {
            InitializeComponent();
        }
    }
}
