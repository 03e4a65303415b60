/*
 * Builds the preferences list once, on initialization. It reads the member settings, creates a
 * calendar reminder switch whose changes are written back to those settings, adds an app version
 * row, and puts each row in its own group. When the configured environment is "development" or
 * "alpha", the push notification token is also copied from the registration service into
 * PushNotificationToken. Back and the hardware back button share one default back command.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.PushNotifications;

namespace QuaveRa.App.Member.Shared.Views.Member.AppPreferences
{
    /// <summary>
    /// App preferences: the calendar reminder switch (stored in the member settings) and the app
    /// version. In the development and alpha environments the push notification token is shown
    /// too, so testers can copy it.
    /// </summary>
    [ResourceClass(Category = "AppPreferencesPageText")]
    public class AppPreferencesPageViewModel : ViewModelBase
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IPushNotificationRegistrationService _pushNotificationRegistrationService;
        private readonly IAppDeviceService _appDeviceService;
        private readonly IAppVersionHelper _appVersionHelper;

        private ObservableCollection<ListItemGroup> _settings;
        private string _pushNotificationToken;

        [ResourceString]
        public override string PageTitle { get; set; }

        [ResourceString]
        private readonly string _preferencesGroupTitle = null;
        [ResourceString]
        private readonly string _calendarRemindersTitle = null;
        [ResourceString]
        private readonly string _calendarRemindersDescription = null;
        [ResourceString]
        private readonly string _aboutGroupTitle = null;
        [ResourceString]
        private readonly string _appVersionTitle = null;

        public AppPreferencesPageViewModel(
            IMemberSettingsProvider memberSettingsProvider,
            IPushNotificationRegistrationService pushNotificationRegistrationService,
            IAppDeviceService appDeviceService,
            IAppVersionHelper appVersionHelper,
            IAppConfiguration appConfiguration,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _pushNotificationRegistrationService = pushNotificationRegistrationService;
            _appDeviceService = appDeviceService;
            _appVersionHelper = appVersionHelper;

            // This is an exact, case-sensitive comparison fixed for the page's lifetime, so an
            // environment of "Alpha" would not match.
            CanShowPushNotificationToken = appConfiguration.Environment == "development" || appConfiguration.Environment == "alpha";

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public ObservableCollection<ListItemGroup> Settings
        {
            get => _settings;
            private set
            {
                if (Equals(_settings, value)) return;
                _settings = value;
                OnPropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// Getter only and with no change notification, it keeps the value computed in the
        /// constructor.
        /// </summary>
        public bool CanShowPushNotificationToken { get; }

        public string PushNotificationToken
        {
            get => _pushNotificationToken;
            set
            {
                // The comparison is ordinal, so setting the same token again raises no change.
                if (string.Equals(_pushNotificationToken, value, StringComparison.Ordinal)) return;
                _pushNotificationToken = value;
                OnPropertyChanged(nameof(PushNotificationToken));
            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            // Settings may be null; the switch then starts on, because its value falls back to
            // true.
            var settings = await _memberSettingsProvider.GetSettingsAsync();

            // The switch's handler hands the settings update task to FireAndForgetStatusHelper.Run
            // without awaiting it, so flipping the switch returns at once.
            var calendarReminders = new SwitchListItem
            {
                AutomationId = "ShowCalendarReminders",
                Title = _calendarRemindersTitle,
                Description = _calendarRemindersDescription,
                Switch = settings?.PromptToAddClassToCalendar ?? true,
                IsLastGroupItem = true
            };
            // Attached after the first value is set, so loading the page stores nothing.
            calendarReminders.OnSwitchUpdated = value => FireAndForgetStatusHelper.Run(
                _memberSettingsProvider.UpdateSettingsAsync(s => s.PromptToAddClassToCalendar = value));

            // The helper combines the build id and the version name from the device service into
            // the shown version text.
            var appVersion = new TextListItem
            {
                Title = _appVersionTitle,
                Description = _appVersionHelper.GetVersionNumber(_appDeviceService.GetAppBuildId(), _appDeviceService.GetAppVersionName()),
                IsLastGroupItem = true
            };

            // Each group holds a single row, which is why both rows are marked as the last item of
            // their group.
            Settings = new ObservableCollection<ListItemGroup>
            {
                new ListItemGroup(new List<SimpleListItem> { calendarReminders }) { GroupTitle = _preferencesGroupTitle },
                new ListItemGroup(new List<SimpleListItem> { appVersion }) { GroupTitle = _aboutGroupTitle }
            };

            // Outside the two environments, PushNotificationToken stays null.
            if (CanShowPushNotificationToken)
            {
                // A null token gives a null string, not an empty one.
                PushNotificationToken = _pushNotificationRegistrationService.PushNotificationToken?.ToString();
            }
        }
    }
}
