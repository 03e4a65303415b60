/*
 * Code-behind for the popup dialog page; construction only loads its XAML layout.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.PopupDialog.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PopupDialog
{
    public partial class PopupDialogPage : PgPopupPage
    {
        public PopupDialogPage() => InitializeComponent();
    }
}
