/*
 * Opens the sign-in form from the welcome page's login command and types into its entry controls,
 * reading LoginCommand.CanExecute after each change. The command should be enabled only while both
 * the email and the passcode field hold text, including after a filled field is cleared. The final
 * passcode value on the view model shows the entry is bound to it.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.Login.ContentViews;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Views
{
    /// <summary>
    /// Shares the app host collection, so it never runs in parallel with other tests on the same
    /// app.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class SignInViewTests
    {
        [Fact]
        public async Task Log_in_on_the_welcome_page_opens_the_sign_in_form_which_signs_in_only_once_both_fields_are_filled()
        {
            await using var started = await ViewTestHelpers.StartOnWelcomePageAsync();

            await ViewTestHelpers.OnMainThreadAsync(() =>
                ((WelcomePageViewModel)HostPlatform.Screen.CurrentPage.BindingContext).LoginCommand.Execute(null));
            var page = await ViewTestHelpers.ShownAsync<MemberLoginPage>();

            var canSignIn = await ViewTestHelpers.OnMainThreadAsync(() =>
            {
                var viewModel = (MemberLoginPageViewModel)page.BindingContext;
                var form = page.Descendants().OfType<LoginView>().Single();
                var email = form.FindByName<PgLoginEntry>("EmailAddress");
                // Which passcode entry the form uses depends on PasscodeType: MemberPin for Pin,
                // otherwise MemberPassword, so the test works with either.
                var passcode = form.FindByName<PgLoginEntry>(viewModel.PasscodeType == PasscodeType.Pin ? "MemberPin" : "MemberPassword");

                var before = viewModel.LoginCommand.CanExecute();
                // Text is set on the entry controls rather than the view model, so the bindings
                // are exercised too.
                email.Text = "member@example.com";
                var withEmailOnly = viewModel.LoginCommand.CanExecute();
                passcode.Text = "1234";
                var withBoth = viewModel.LoginCommand.CanExecute();
                // Clearing the email after both were filled must disable the command again.
                email.Text = "";
                var withEmailCleared = viewModel.LoginCommand.CanExecute();

                return (before, withEmailOnly, withBoth, withEmailCleared, viewModel.Passcode.Value);
            });

            Assert.False(canSignIn.before);
            Assert.False(canSignIn.withEmailOnly);
            Assert.True(canSignIn.withBoth);
            Assert.False(canSignIn.withEmailCleared);
            Assert.Equal("1234", canSignIn.Value);
            Assert.Empty(started.App.UnhandledExceptions);
        }
    }
}
