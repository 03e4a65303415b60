/*
 * Signs a member in end to end against a stub API server and checks that the onboarding survey
 * greets them with data from that server. The server listens on a free loopback port, and the four
 * back-end settings are pointed at its address through environment variables before the app
 * starts. The welcome and login view models are then driven on the main thread. The previous
 * variable values are captured first and written back in the finally block, so tests in the shared
 * collection see them unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using Xunit;

namespace QuaveRa.Tests.Start
{
    /// <summary>
    /// Being in this xUnit collection keeps the test from running in parallel with other classes in
    /// it, which matters because it changes process-wide environment variables.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class SignInTests
    {
        /// <summary>
        /// Upper bound handed to each screen wait below.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        /// <summary>The settings the app reads through AppConfigurationBuilder, pointed at the back ends by environment variables.</summary>
        private static readonly string[] ServerSettings =
        {
            "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority"
        };

        [Fact]
        public async Task A_member_who_signs_in_on_the_login_page_is_greeted_with_the_servers_data_on_the_onboarding_survey()
        {
            // Port 0 lets the operating system choose a free port, so the real address is read
            // back from Urls; await using stops the server when the test ends.
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var url = server.Urls.Single();
            // GetEnvironmentVariable yields null for an unset name, and setting null later deletes
            // the variable, so the restore also removes settings that were absent before.
            var before = ServerSettings.ToDictionary(name => name, Environment.GetEnvironmentVariable);
            try
            {
                foreach (var name in ServerSettings)
                {
                    Environment.SetEnvironmentVariable(name, url);
                }

                // The variables are set before this call, so the app's configuration sees the stub
                // server's address.
                var started = await StartedApp.StartAsync();
                await AppSteps.PickDefaultBrandAsync();

                // The cast assumes that, after the brand pick, the page on top is the welcome
                // page.
                await HostPlatform.MainThread.InvokeAsync(() =>
                    ((WelcomePageViewModel)HostPlatform.Screen.CurrentPage.BindingContext).LoginCommand.Execute(null));
                // Continues only once the page on top of the stack is the login page.
                var login = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is MemberLoginPage, Wait);
                await HostPlatform.MainThread.InvokeAsync(() =>
                {
                    var viewModel = (MemberLoginPageViewModel)login.Last().Page.BindingContext;
                    viewModel.EmailAddress.Value = "alex.morgan@example.com";
                    viewModel.Passcode.Value = "12345678";
                    viewModel.LoginCommand.Execute();
                });

                // The seeded member has not answered the onboarding questions yet, so they come first.
                var survey = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BlankSurveyPage, Wait);

                // The greeting comes from the seeded member's name on the stub server, so it shows
                // that sign-in reached the back end.
                Assert.Contains("Hi Alex", survey.Last().Texts);
                Assert.Empty(started.UnhandledExceptions);
            }
            finally
            {
                // Runs even when an assertion fails, so no test inherits the stub server's
                // address.
                foreach (var setting in before)
                {
                    Environment.SetEnvironmentVariable(setting.Key, setting.Value);
                }
            }
        }
    }
}
