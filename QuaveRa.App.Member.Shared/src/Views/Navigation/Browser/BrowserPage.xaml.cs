/*
 * Code-behind for an embedded browser page that passes web view events to the BrowserPageViewModel
 * set as its BindingContext. Navigating starts the loading state and drops the add-view rules.
 * Navigated lets the view model react, handing it a delegate that runs JavaScript in the page, and
 * then executes the first redirect rule matching the initial and current URLs. JavaScript events
 * raised by the page are matched by name against a second rule list. Both the hardware back button
 * and the on-screen back button step back through browser history, and leave the page only when
 * there is no history. Every handler except the property-changed one runs inside
 * CodeBehindHelper's error handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules;
using Prism.Commands;
using QuaveRa.App.Common.Services.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Browser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BrowserPage : PgBrowserContentPage
    {
        public BrowserPage()
        {
            InitializeComponent();

            // The system navigation bar is hidden because the page supplies its own BackButton,
            // which is wired up on the next line.
            NavigationPage.SetHasNavigationBar(this, false);

            BackButton.Command = new DelegateCommand(OnBackButtonClicked);
        }

        private void WebView_OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                if (BindingContext is BrowserPageViewModel vm)
                {
                    vm.IsLoading = true;

                    //Since we are reloading the page lets clear the add view rules
                    vm.AddViewRules.Clear();
                }
            });
        }

        private async void WebView_OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            await CodeBehindHelper.ExecuteWithErrorHandlerAsync(async () =>
            {
                //Find the first rule that matches the url and execute it
                if (BindingContext is BrowserPageViewModel vm)
                {
                    // The view model is notified before any redirect rule runs, so its own
                    // handling sees the page first.
                    vm.OnBrowserNavigated(e, ExecuteJavascript);

                    // Only the first match runs, so the order of BrowserRedirectRules decides
                    // precedence; when nothing matches, the navigation is left alone.
                    var redirectRule = vm.BrowserRedirectRules
                        .FirstOrDefault(br => br.IsMatch(vm.InitialUrl, e.Url));

                    if (redirectRule != null)
                    {
                        //Execute the rule (this may cause the browser to be closed)
                        await redirectRule.ExecuteAsync(vm, e.Url);

                        //Stay on the page but navigate back within the browser
                        //This can be used instead of closing the modal
                        if (redirectRule.BrowserGoBackAfterRuleExecution)
                        {
                            await Task.Delay(1000);
                            BrowserWindow.GoBack();
                        }
                    }
                }
            });
        }

        private async void WebView_OnJavaScriptEvent(object sender, PgWebView.JavaScriptEventArgs e)
        {
            await CodeBehindHelper.ExecuteWithErrorHandlerAsync(async () =>
            {
                //Find the first rule that matches the event name and execute it
                if (BindingContext is BrowserPageViewModel vm)
                {
                    var redirectRule = vm.BrowserJsEventRedirectRules
                        .FirstOrDefault(br => br.IsMatch(e.Name));

                    if (redirectRule != null)
                    {
                        // The rule is executed and awaited on the main thread, so any UI work it
                        // does, such as closing the browser, happens there.
                        await Device.InvokeOnMainThreadAsync(async () =>
                        {
                            //Execute the rule (this may cause the browser to be closed)
                            await redirectRule.ExecuteAsync(vm);
                        });
                    }
                }
            });
        }

        private void WebView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BrowserWindow.CanGoBack) &&
                BindingContext is BrowserPageViewModel vm)
            {
                // With HideBackButtonOnFirstWebpage set, the first page has CanGoBack false, so
                // the button is hidden; after one more navigation CanGoBack becomes true and the
                // button shows. With the flag unset, the button is always visible. Visibility
                // changes only when CanGoBack changes.
                BackButton.IsVisible = vm.HideBackButtonOnFirstWebpage ? BrowserWindow.CanGoBack : true;
            }
        }

        private Task<string> ExecuteJavascript(string query)
        {
            return CodeBehindHelper.ExecuteWithErrorHandlerAsync(() => BrowserWindow.EvaluateJavaScriptAsync(query));
        }

        protected override bool OnBackButtonPressed()
        {
            return CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                // Returning true consumes the back press so the page stays open while history
                // remains; otherwise the default page behaviour applies.
                if (BrowserWindow.CanGoBack)
                {
                    BrowserWindow.GoBack();

                    return true;
                }

                return base.OnBackButtonPressed();
            });
        }

        private void OnBackButtonClicked()
        {
            CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                if (BrowserWindow.CanGoBack)
                {
                    BrowserWindow.GoBack();
                }
                else
                {
                    // Any ViewModelBase is accepted here, not only the browser view model, and it
                    // is asked to navigate back with a null argument.
                    if (BindingContext is ViewModelBase vm)
                    {
                        vm.OnNavigateBackRequest(null);
                    }
                }
            });
        }
    }
}
