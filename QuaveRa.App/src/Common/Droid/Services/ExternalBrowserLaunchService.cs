/*
 * Opens a URI outside the app. With an activity it uses a Custom Tab with a fixed toolbar colour,
 * and without one it sends a plain view intent from the application context. Failures are reported
 * to the error logging service tagged as handled and are not rethrown. The method does its work
 * synchronously and always returns a completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.Browser.CustomTabs;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Common.Droid.Services
{
    public class ExternalBrowserLaunchService : IExternalBrowserLaunchService
    {
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly AppCompatActivity _activity;

        public ExternalBrowserLaunchService(AppCompatActivity activity,
                                            IErrorLoggingService errorLoggingService,
                                            IErrorTagValueProvider errorTagValueProvider,
                                            IErrorTagKeyProvider errorTagKeyProvider)
        {
            _activity = activity;
            _errorLoggingService = errorLoggingService;
            _errorTagValueProvider = errorTagValueProvider;
            _errorTagKeyProvider = errorTagKeyProvider;
        }

        public Task OpenUriAsync(System.Uri uri)
        {
            try
            {
                // The application context is not an activity, so starting an activity from it
                // needs the NewTask flag.
                if (_activity == null)
                {
                    var intent = new Intent(Intent.ActionView);
                    intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
                    intent.SetFlags(ActivityFlags.ClearTop);
                    intent.SetFlags(ActivityFlags.NewTask);
                    Android.App.Application.Context.StartActivity(intent);
                }
                else
                {
                    var builder = new CustomTabsIntent.Builder();
                    builder.SetToolbarColor(Android.Graphics.Color.Rgb(33, 33, 33));
                    var customTabsIntent = builder.Build();
                    customTabsIntent.LaunchUrl(_activity, Android.Net.Uri.Parse(uri.ToString()));
                }
            }
            catch (Exception ex)
            {
                // Any exception, for example when no app can open the URI, is logged with the
                // Handled tag and then swallowed.
                _errorLoggingService.ReportError(ex, new Dictionary<string, string>
                {
                    { _errorTagKeyProvider.Handled, _errorTagValueProvider.True }
                });
            }

            return Task.CompletedTask;
        }
    }
}
