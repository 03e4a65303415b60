/*
 * Builds the login view from its XAML at runtime, then stores five named controls from that markup
 * in the class's fields.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Welcome.Login.ContentViews {
    public partial class LoginView : ContentView {
        private void __InitComponentRuntime () {
            // Must come first: the name lookups below find only elements this load created.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(Welcome.Login.ContentViews.LoginView));
            EmailAddress = this.FindByName<QuaveRa.App.Common.Controls.PgLoginEntry> ("EmailAddress");
            MemberPin = this.FindByName<QuaveRa.App.Common.Controls.PgLoginEntry> ("MemberPin");
            MemberPassword = this.FindByName<QuaveRa.App.Common.Controls.PgLoginEntry> ("MemberPassword");
            LoginButton = this.FindByName<QuaveRa.App.Common.Controls.PgBusyButton> ("LoginButton");
            Button = this.FindByName<QuaveRa.App.Common.Controls.PgButton> ("Button");
        }
    }
}
