/*
 * Inbox page code-behind whose constructor only builds the layout declared in its XAML.
 */
using QuaveRa.App.Member.Shared.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Inbox
{
    public partial class InboxPage
    {
        public InboxPage ()
        {
            InitializeComponent ();
        }
    }
}
