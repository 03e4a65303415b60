/*
 * Books the member onto a scheduled activity after an optional sanction-window confirmation, then
 * may offer to add it to the device calendar. GetAction returns a delegate that runs
 * ShowSanctionWarning first. Only a true answer leads to BookActivity from BookActionBase, with
 * membership options invalidated, followed by AddActivityToCalendarIfRequired. The booking result
 * is returned unchanged whatever the member picks in the calendar prompt. Dialog text comes from
 * [ResourceString] fields and from a CalendarDialogText object, both resolved through the
 * translation service in the constructor.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Activity;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Calendar;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Text;
using Prism.Services;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    [ResourceClass(Category = "ClassDetailsPageText")]
    public sealed class BookAction : BookActionBase, IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.Book;

        public bool IsButtonEnabled => true;

        /// <summary>
        /// The [ResourceString] fields start as null and nothing in this class assigns them; their
        /// text comes from the ResolveProperties call in the constructor.
        /// </summary>
        [ResourceString] private readonly string _addClassToCalendar = null;

        [ResourceString] private readonly string _addClassToCalendarYesButton = null;

        [ResourceString] private readonly string _addClassToCalendarNoButton = null;

        [ResourceString] private readonly string _addClassToCalendarNeverButton = null;

        [ResourceString] private readonly string _addedToCalendarDescription = null;

        [ResourceString] private readonly string _addedToCalendarTitleFormat = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _confirmBookingYesButton = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _confirmBookingNoButton = null;
        [ResourceString(Category = "ClassDetailsDialogText")] private readonly string _sanctionWarningTitle = null;

        [ResourceString(Category = "ClassDetailsDialogText")]
        private readonly string _confirmBookingInsideSanctionWindow = null;

        [ResourceString(Category = "ClassDetailsDialogText")]
        private readonly string _confirmBookingApproachingSanctionWindow = null;

        private readonly ITranslationService _translationService;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IDialogService _dialogService;
        private readonly IAddToCalendarService _addToCalendarService;
        private readonly IBookingSanctionHelper _bookingSanctionHelper;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IDeviceService _deviceService;

        private readonly CalendarDialogText _calendarDialogText;

        public BookAction(
            ITranslationService translationService,
            ICachedMembershipClient membershipClient,
            IMemberSettingsProvider memberSettingsProvider,
            IDialogService dialogService,
            IAddToCalendarService addToCalendarService,
            ICachedBookingClient bookingClient,
            IBookingSanctionHelper bookingSanctionHelper,
            IFeatureSwitchProvider featureSwitchProvider,
            IDeviceService deviceService)

            : base(bookingClient, membershipClient)
        {
            _translationService = translationService;
            _memberSettingsProvider = memberSettingsProvider;
            _dialogService = dialogService;
            _addToCalendarService = addToCalendarService;
            _bookingSanctionHelper = bookingSanctionHelper;
            _featureSwitchProvider = featureSwitchProvider;
            _deviceService = deviceService;

            // This has to run in the constructor before any action delegate executes, because
            // every dialog string used below is otherwise left null.
            _translationService.ResolveProperties(this);

            // The calendar dialog text lives in its own object, resolved the same way and handed
            // to AddToCalendar later.
            _calendarDialogText = new CalendarDialogText();
            _translationService.ResolveProperties(_calendarDialogText);
        }

        /// <summary>
        /// Only the action is checked and the booking status is ignored, so any Book action is
        /// claimed by this class.
        /// </summary>
        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            return Task.FromResult(action.Equals(BookingAction.Book));
        }

        /// <summary>
        /// No user event is tracked for a booking made through this action.
        /// </summary>
        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) =>
            async () =>
            {
                // The booking request is sent only when this step returns true. With the feature
                // switch off, or outside both windows, it returns true without a dialog.
                var shouldContinue = await ShowSanctionWarning(currentActivity);

                if (shouldContinue)
                {
                    // Passing true also invalidates cached membership options after booking. The
                    // calendar prompt comes after the booking, so if BookActivity throws, no
                    // prompt is shown.
                    var bookResult = await BookActivity(currentActivity.ScheduledActivity.Id, true);
                    await AddActivityToCalendarIfRequired(currentActivity);
                    return bookResult;
                }

                return await Task.FromResult(ActionResult.Cancelled());
            };

        public ActionNavigationOptions NavigationOptions => null;

        public bool ShouldPublishUpdateEvent => true;

        private async Task<bool> ShowSanctionWarning(MemberScheduledActivity activity)
        {
            // With the switch off, no sanction dialog is shown and booking goes ahead.
            if (_featureSwitchProvider.Bookings.Sanctions.ShowConfirmDialogs)
            {
                var sanctionStatus = _bookingSanctionHelper.GetSanctionWindowStatus(activity);
                
                switch (sanctionStatus)
                {
                    case SanctionWindowStatus.InsideSanctionWindow:
                        // The message gets SanctionWindowHours as its first format argument, and
                        // the member's answer becomes the result.
                        return await ConfirmBookingDialog(string.Format(_confirmBookingInsideSanctionWindow, _bookingSanctionHelper.SanctionWindowHours));
                    case SanctionWindowStatus.InsideWarningWindow:
                        // For the warning window the message takes three arguments:
                        // WarningWindowHours, then the Hours and Minutes parts of the time left
                        // before the sanction window starts.
                        var timeTillSanctionWindow = _bookingSanctionHelper.GetTimeTileSanctionWindowStarts(activity);
                        return await ConfirmBookingDialog(string.Format(_confirmBookingApproachingSanctionWindow, _bookingSanctionHelper.WarningWindowHours, timeTillSanctionWindow.Hours, timeTillSanctionWindow.Minutes));
                }
            }

            // Any other status continues the booking without asking.
            return await Task.FromResult(true);
        }
        
        private Task<bool> ConfirmBookingDialog(string message)
        {
            return _dialogService.ConfirmAsync(message,
                _sanctionWarningTitle,
                _confirmBookingYesButton,
                _confirmBookingNoButton);
        }

        private async Task AddActivityToCalendarIfRequired(MemberScheduledActivity currentActivity)
        {
            // Settings are read afresh on each booking, so an earlier Never choice takes effect on
            // the next one.
            var appSettings = await _memberSettingsProvider.GetSettingsAsync();

            if (appSettings.PromptToAddClassToCalendar)
            {
                var message = string.Format(_addClassToCalendar, currentActivity.ScheduledActivity.Name);
                // Only Android gets the No text as the cancel button. Other platforms pass null,
                // which leaves No only as an ordinary entry in the list.
                var cancelButton = _deviceService.RuntimePlatform == Prism.AppModel.RuntimePlatform.Android
                    ? _addClassToCalendarNoButton
                    : null;
                var buttons = new[]
                {
                    _addClassToCalendarNeverButton,
                    _addClassToCalendarNoButton,
                    _addClassToCalendarYesButton
                };

                // The chosen option is matched by its text. Yes adds the event, Never turns the
                // prompt off, and No, dismissal or any other value does nothing.
                var selectedAction = await _dialogService.ActionSheetAsync(message, cancelButton, null, null, 1, buttons);

                var addToCalendar = _addClassToCalendarYesButton.Equals(selectedAction);
                var dontAskAgain = _addClassToCalendarNeverButton.Equals(selectedAction);

                if (addToCalendar)
                {
                    // The event is built from the activity plus a translated description and title
                    // format.
                    var calendarEvent = new AddActivityToCalendarEvent(currentActivity, _addedToCalendarDescription, _addedToCalendarTitleFormat);
                    _addToCalendarService.AddToCalendar(calendarEvent, _calendarDialogText);
                }
                else if (dontAskAgain)
                {
                    // Persisting false here stops the prompt on later bookings, because the check
                    // above reads the same setting.
                    await _memberSettingsProvider.UpdateSettingsAsync(s => s.PromptToAddClassToCalendar = false);
                }
            }
        }
    }
}
