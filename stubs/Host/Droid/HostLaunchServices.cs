// Stand-ins for Android's launchers (share sheet, Custom Tabs browser, mail and phone apps, third-party apps, store review, calendar, app close, cookie store): each records what it was asked in HostDevice.Asked.
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Config;
using QuaveRa.App.Member.Shared.Helpers.System;
using QuaveRa.App.Member.Shared.Services.Calendar;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Launch;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Host.Platform;

namespace QuaveRa.Host.Droid
{
    public class ShareLauncherService : IShareLauncherService
    {
        public void LaunchShare(string shareTitle, string textToShare) => HostDevice.Record($"Share: {shareTitle}: {textToShare}");
    }

    public class ExternalBrowserLaunchService : IExternalBrowserLaunchService
    {
        public Task OpenUriAsync(Uri uri)
        {
            HostDevice.Record($"Browser: {uri}");
            return Task.CompletedTask;
        }
    }

    /// <summary>The device has a mail and a phone app, so each address opens.</summary>
    public class EmailAndPhoneLauncher : IEmailAndPhoneLauncher
    {
        public Task<bool> LaunchAsync(Uri emailOrPhoneUri)
        {
            HostDevice.Record($"Launch: {emailOrPhoneUri}");
            return Task.FromResult(true);
        }
    }

    /// <summary>No third-party app is installed on the device.</summary>
    public class AppLaunchService : IAppLaunchService
    {
        public bool IsInstalled(ThirdPartyLaunchConfig config) => false;

        public Task<bool> LaunchAsync(ThirdPartyLaunchConfig config)
        {
            HostDevice.Record($"App launch: {config.AndroidPackageName} {config.TargetUri}");
            return Task.FromResult(false);
        }
    }

    public class RateAndReviewService : IRateAndReviewService
    {
        public Task PromptReviewAsync()
        {
            HostDevice.Record("Store review prompt");
            return Task.CompletedTask;
        }
    }

    public class AddToCalendarService : IAddToCalendarService
    {
        public void AddToCalendar(AddToCalendarEvent calendarEvent, ICalendarDialogText dialogText)
            => HostDevice.Record($"Calendar: {calendarEvent.EventName} {calendarEvent.StartDateTime}-{calendarEvent.EndDateTime} at {calendarEvent.EventLocation}");
    }

    /// <summary>Closing the app ends the host's main loop.</summary>
    public class CloseAppService : ICloseAppService
    {
        public void CloseApplication()
        {
            HostDevice.Record("Close app");
            HostPlatform.Quit();
        }
    }

    /// <summary>The embedded browser's cookies live in the web view, which the host does not have: nothing to remove.</summary>
    public class CookieRemovalService : ICookieRemovalService
    {
        public Task RemoveAllAsync() => Task.CompletedTask;
    }
}
