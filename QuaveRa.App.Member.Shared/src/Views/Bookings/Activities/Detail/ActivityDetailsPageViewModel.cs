/*
 * Drives the activity details page by loading a scheduled activity and deriving the page state
 * from it. The activity comes either from the navigation parameters or by id through the cached
 * booking client. From it the code sets the booking flags, the intro video URL and the action that
 * backs the main button. The button command runs that action, then posts tracking and update
 * events, navigates as the action asks, and reloads the activity. When a load fails or finds
 * nothing, navigation away is stored in _navigateAwayAction: it runs at once outside
 * initialization, or waits for OnNavigatedToAsync. IsButtonEnabled, IsBusy and IsUpdatingActivity
 * together decide whether the button command can run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Actions;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using QuaveRa.App.Member.Shared.Services.Calendar;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Video;
using Xamarin.Forms;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail
{
    /// <summary>
    /// The resource category here is the same one BookingButtonTextConverter uses to translate the
    /// button labels.
    /// </summary>
    [ResourceClass(Category = "ClassDetailsPageText")]
    public class ActivityDetailsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Read only by SaveToCalendarRequest, which passes it as the calendar event description.
        /// </summary>
        [ResourceString]
        private readonly string _addedToCalendarDescription = default;

        /// <summary>
        /// Read only by SaveToCalendarRequest, which passes it as the calendar event title format.
        /// </summary>
        [ResourceString]
        private readonly string _addedToCalendarTitleFormat = default;
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly IScheduledActivityActionFactory _scheduledActivityActionFactory;
        private readonly IAddToCalendarService _addToCalendarService;
        private readonly IResourceMetadataService _resourceMetadataCache;
        private readonly CalendarDialogText _calendarDialogText;
        private readonly ActivityUpdatedEvent _activityUpdatedEvent;
        /// <summary>
        /// Deferred navigation stored when a load fails or returns no activity;
        /// CheckNavigateAwayAction runs it once and then clears it.
        /// </summary>
        private Func<Task> _navigateAwayAction;
        /// <summary>
        /// True while the page is inactive (see OnIsActiveChangedAsync); a success message is then
        /// shown as a toast because no page navigation will carry it.
        /// </summary>
        private bool _hasNavigatedAway;
        /// <summary>
        /// Optional activity read from the navigation parameters; after a successful button action
        /// its details page is opened with the stale flag set, so it is fetched again.
        /// </summary>
        private MemberScheduledActivity _linkedActivity;

        public ICommand AddToCalendarAction { get; }

        private int? _waitingListPosition;

        /// <summary>
        /// Reset to null at the start of every update, so a failed load does not leave an old
        /// position on screen.
        /// </summary>
        public int? WaitingListPosition
        {
            get => _waitingListPosition;
            set
            {
                if (Equals(WaitingListPosition, value))
                    return;

                _waitingListPosition = value;
                OnPropertyChanged();
            }
        }

        private MemberScheduledActivity _currentActivity;

        /// <summary>
        /// The setter skips a change notification when given the same instance, which is why
        /// UpdateActivityDetails raises one explicitly after changing Action on that instance.
        /// </summary>
        public MemberScheduledActivity CurrentActivity
        {
            get => _currentActivity;
            set
            {
                if (Equals(_currentActivity, value))
                    return;

                _currentActivity = value;
                OnPropertyChanged();
            }
        }

        private bool _isButtonEnabled;

        /// <summary>
        /// One of the three properties the button command observes to re-check whether it can run.
        /// </summary>
        public bool IsButtonEnabled
        {
            get => _isButtonEnabled;
            set
            {
                if (_isButtonEnabled == value)
                    return;

                _isButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _isUpdatingActivity;

        /// <summary>
        /// True while a refresh or a button action is in progress; it blocks the button command so
        /// the action cannot run twice at once.
        /// </summary>
        public bool IsUpdatingActivity
        {
            get => _isUpdatingActivity;
            set
            {
                if (_isUpdatingActivity == value)
                    return;

                _isUpdatingActivity = value;
                OnPropertyChanged();
            }
        }
        
        private bool _isMemberBookedOnActivity;

        public bool IsMemberBookedOnActivity
        {
            get => _isMemberBookedOnActivity;
            set
            {
                if (_isMemberBookedOnActivity == value)
                    return;

                _isMemberBookedOnActivity = value;
                OnPropertyChanged();
            }
        }

        private bool _hasNoSpacesAvailable;

        public bool HasNoSpacesAvailable
        {
            get => _hasNoSpacesAvailable;
            set
            {
                if (_hasNoSpacesAvailable == value)
                    return;

                _hasNoSpacesAvailable = value;
                OnPropertyChanged();
            }
        }

        private bool _isActivityFullyBooked;

        public bool IsActivityFullyBooked
        {
            get => _isActivityFullyBooked;
            set
            {
                if (_isActivityFullyBooked == value)
                    return;

                _isActivityFullyBooked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read once in the constructor from the feature switch; it never changes afterwards.
        /// </summary>
        public bool IsSanctionCommunicationShown { get; }

        private bool _isActivityWaitingListOpen;

        public bool IsActivityWaitingListOpen
        {
            get => _isActivityWaitingListOpen;
            set
            {
                if (_isActivityWaitingListOpen == value)
                    return;

                _isActivityWaitingListOpen = value;
                OnPropertyChanged();
            }
        }


        private string _activityIntroVideoUrl;

        public string ActivityIntroVideoUrl
        {
            get => _activityIntroVideoUrl;
            set
            {
                // Ordinal comparison, so URLs that differ only in letter case still count as a
                // change.
                if (string.Equals(_activityIntroVideoUrl, value, StringComparison.Ordinal))
                    return;

                _activityIntroVideoUrl = value;
                OnPropertyChanged();
            }
        }

        private ICommand _buttonActionCommand;

        public ICommand ButtonActionCommand
        {
            get => _buttonActionCommand;
            set
            {
                if (Equals(_buttonActionCommand, value))
                {
                    return;
                }

                _buttonActionCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _activityVideoCommand;

        public ICommand ActivityVideoCommand
        {
            get => _activityVideoCommand;
            set
            {
                if (Equals(_activityVideoCommand, value))
                {
                    return;
                }

                _activityVideoCommand = value;
                OnPropertyChanged();
            }
        }

        public ActivityDetailsPageViewModel(IViewModelBaseServices baseViewModelServices, 
            ICachedBookingClient cachedBookingClient, 
            IScheduledActivityActionFactory scheduledActivityActionFactory, IAddToCalendarService addToCalendarService,
            IResourceMetadataService resourceMetadataCache) :
            base(baseViewModelServices)
        {
            _cachedBookingClient = cachedBookingClient;
            _scheduledActivityActionFactory = scheduledActivityActionFactory;
            _addToCalendarService = addToCalendarService;
            _resourceMetadataCache = resourceMetadataCache;
            // The event is looked up once; it is published when an activity is not found, is
            // rejected, or is changed by an action.
            _activityUpdatedEvent = baseViewModelServices.EventAggregator.GetEvent<ActivityUpdatedEvent>();
            _calendarDialogText = new CalendarDialogText();
            // Fills the dialog text from translations before the calendar service receives it.
            TranslationService.ResolveProperties(_calendarDialogText);

            // After a member account reset the details are reloaded, because booking status
            // depends on the member.
            this.SubscribeToEvent<MemberAccountDetailsResetEvent>(async () =>
            {
                await RefreshActivityDetails();
            });

            AddToCalendarAction = HandledByPrism(SaveToCalendarRequest);

            // CanExecute is re-evaluated whenever any of the three observed properties changes.
            ButtonActionCommand = HandledByPrismAsync(ButtonActionRequest, CanDoButtonActionRequest)
                .ObservesProperty(() => IsButtonEnabled)
                .ObservesProperty(() => IsBusy)
                .ObservesProperty(() => IsUpdatingActivity);

            ActivityVideoCommand = HandledByPrismAsync(ActivityVideoAsync);

            // Starts enabled so the command can run before the first load; each later update
            // recomputes the value with GetIsButtonEnabled.
            IsButtonEnabled = true;
            IsSanctionCommunicationShown = FeatureSwitchProvider.Bookings.Sanctions.ShowExplanation;
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button shares the same command as the page back action.
            OnHardwareBackButton = BackCommand;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // Coming back to an existing page keeps its current state instead of reloading it.
            if (parameters.GetNavigationMode() is NavigationMode.Back)
                return;

            if (parameters.TryGetValue("entityId", out string activityId))
            {
                // Only an id is available, so the activity argument is null and the stale flag is
                // true, which forces a fetch; isNavigatingTo defers any navigation away until the
                // page is shown.
                await UpdateActivityDetails(null, true, true, activityId);
            }
            else
            {
                var selectedObject = parameters[ApplicationWideConstants.SelectedActivity];

                // Any value that is not a MemberScheduledActivity becomes null here, which also
                // makes UpdateActivityDetails fetch the activity.
                var selectedActivity = selectedObject as MemberScheduledActivity;

                var selectedActivityIsStale = false;
                // The stale flag is honoured only when the key is present and holds a bool;
                // otherwise the passed activity is used as it is.
                if (parameters.ContainsKey(ApplicationWideConstants.SelectedActivityIsStale) &&
                    parameters[ApplicationWideConstants.SelectedActivityIsStale] is bool boolValue)
                {
                    selectedActivityIsStale = boolValue;
                }

                // When the key is absent, _linkedActivity is left without a linked activity and no
                // follow-up navigation happens.
                parameters.TryGetValue(ApplicationWideConstants.LinkedActivity, out _linkedActivity);
                await UpdateActivityDetails(selectedActivity, selectedActivityIsStale, true);
            }
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Passing false runs any navigation that was deferred during OnInitializeAsync, now
            // that the page is on screen.
            await CheckNavigateAwayAction(false);
            await Task.CompletedTask;
        }

        protected override async Task HandleForegroundPushNotificationAsync(PushNotificationData data)
        {
            await base.HandleForegroundPushNotificationAsync(data);
            // A refresh happens only when the moved-up notification concerns the activity shown;
            // the stale flag forces a fresh fetch so the new position appears.
            if (data.HandlerKey == PushNotificationHandlerKeys.ParticipationMovedUp &&
                CurrentActivity?.ScheduledActivity?.Id == data.EntityId)
            {
                await UpdateActivityDetails(CurrentActivity, true);
            }
        }

        private bool CanDoButtonActionRequest() => IsButtonEnabled && !IsBusy && !IsUpdatingActivity;

        private void SaveToCalendarRequest()
        {
            var activityDetails = new AddActivityToCalendarEvent(
                CurrentActivity,
                _addedToCalendarDescription,
                _addedToCalendarTitleFormat);

            _addToCalendarService.AddToCalendar(activityDetails, _calendarDialogText);
        }

        private async Task CheckNavigateAwayAction(bool isNavigatingTo)
        {
            // During initialization the action is kept so that OnNavigatedToAsync can run it
            // later; clearing it afterwards stops it from running a second time.
            if (!isNavigatingTo && _navigateAwayAction is not null)
            {
                await _navigateAwayAction();
                _navigateAwayAction = null;
            }
        }

        /// <summary>
        /// Loads an activity and sets every derived property, using the given instance unless it is
        /// missing or marked stale. With no activity it schedules the no-data page; on an exception
        /// it schedules back navigation and rethrows. Only a successful load goes on to set the
        /// video URL, the action and the button state.
        /// </summary>
        private async Task UpdateActivityDetails(MemberScheduledActivity selectedActivity,
            bool selectedActivityIsStale = false, bool isNavigatingTo = false, string activityId = null)
        {
            try
            {
                // An id taken from the activity wins over the id argument; when an activity is
                // passed, its ScheduledActivity must not be null.
                activityId = selectedActivity?.ScheduledActivity.Id ?? activityId;
                // Cleared before the fetch so that a failed load never shows the member as booked.
                IsMemberBookedOnActivity = false;
                WaitingListPosition = null;

                if (selectedActivityIsStale || selectedActivity is null)
                {
                    selectedActivity = await _cachedBookingClient.GetScheduledActivityByIdAsync(activityId);
                }

                CurrentActivity = selectedActivity;

                if (CurrentActivity is null)
                {
                    _navigateAwayAction = async () =>
                    {
                        await OnNavigateModalRequest(ApplicationWideConstants.NoDataPage);
                    };

                    await CheckNavigateAwayAction(isNavigatingTo);

                    // Returning here skips the video, action and button steps, which all read
                    // CurrentActivity.
                    return;
                }

                // Each getter below reads CurrentActivity, so these lines must run after it is
                // assigned.
                WaitingListPosition = CurrentActivity.WaitingListPosition;
                IsMemberBookedOnActivity = GetIsMemberBookedOnActivity();
                HasNoSpacesAvailable = GetHasNoSpacesAvailable();
                IsActivityFullyBooked = GetIsActivityFullyBooked();
                IsActivityWaitingListOpen = GetIsActivityWaitingListOpen();
            }
            catch (Exception exception)
            {
                if (exception is NotFoundException)
                {
                    // Only a not-found error is published to other listeners; every exception
                    // still leads to back navigation.
                    _activityUpdatedEvent.Publish(new ScheduledActivityUpdatedEventArgs(activityId));
                }

                var parameters = new NavigationParameters();
                // selectedActivity here is either the fetched value or the original argument,
                // depending on where the exception was thrown.
                parameters.Add(ApplicationWideConstants.SelectedActivity, selectedActivity);
                _navigateAwayAction = async () =>
                {
                    await OnNavigateBackRequest(parameters);
                };

                await CheckNavigateAwayAction(isNavigatingTo);

                throw; //The UpdateActivityDetails is consumed in several contexts
            }

            //The intro video url is found by searching for the class by name in the metadata cache
            ActivityIntroVideoUrl = _resourceMetadataCache.Metadata.ClassTypes
                .FirstOrDefault(x => x.Names.Any(y => string.Equals(y, CurrentActivity.ScheduledActivity.Name,
                    StringComparison.InvariantCultureIgnoreCase)))?.IntroVideoUrl;

            // The factory picks the button action from the booking action and booking status; the
            // result is stored on the same activity instance.
            CurrentActivity.Action = await _scheduledActivityActionFactory.GetAction(CurrentActivity.Availability.BookingAction,
                CurrentActivity.Availability.BookingStatus);

            // The setter would not notify for the same instance, so this notification is needed
            // for bindings, such as the button text converter, to see the new Action.
            RaisePropertyChanged(nameof(CurrentActivity));

            // Must come after the action is assigned, because the result reads activity.Action.
            IsButtonEnabled = GetIsButtonEnabled(CurrentActivity);
        }

        /// <summary>
        /// A gym slot that is already booked and has at least one booked activity id is disabled
        /// whatever its action says; every other case defers to the action.
        /// </summary>
        private bool GetIsButtonEnabled(MemberScheduledActivity activity)
        {
            if (activity.IsGymSlot &&
                activity.Availability.BookingStatus == BookingStatus.Booked &&
                activity.BookedActivityIds.Count > 0)
            {
                return false;
            }

            return activity.Action.IsButtonEnabled;
        }

        /// <summary>
        /// Open only when no places remain but waiting list places do. For example, 0 spaces with 3
        /// waiting list spaces gives true, and 0 with 0 counts as fully booked and gives false.
        /// </summary>
        private bool GetIsActivityWaitingListOpen()
        {
            if (CurrentActivity == null)
                return false;

            if (!GetIsActivityFullyBooked())
                return CurrentActivity.ScheduledActivity.AvailableSpaces == 0 &&
                       CurrentActivity.ScheduledActivity.AvailableWaitingListSpaces > 0;

            return false;
        }

        private bool GetHasNoSpacesAvailable()
        {
            if (CurrentActivity == null)
                return false;

            // For example, 0 available spaces gives true and 2 gives false.
            return CurrentActivity.ScheduledActivity.AvailableSpaces == 0;
        }

        private bool GetIsActivityFullyBooked()
        {
            if (CurrentActivity == null)
                return false;

            // Requires both counts to be zero: 0 spaces with 1 waiting list space is not fully
            // booked.
            return GetHasNoSpacesAvailable() &&
                   CurrentActivity.ScheduledActivity.AvailableWaitingListSpaces == 0;
        }

        private bool GetIsMemberBookedOnActivity()
        {
            if (CurrentActivity == null)
                return false;

            // A place on the waiting list counts as booked as well.
            return CurrentActivity.Availability.BookingStatus == BookingStatus.Booked ||
                   CurrentActivity.Availability.BookingStatus == BookingStatus.WaitingList;
        }

        /// <summary>
        /// The finally block clears the flag even though UpdateActivityDetails rethrows its errors.
        /// </summary>
        private async Task RefreshActivityDetails()
        {
            try
            {
                IsUpdatingActivity = true;

                await UpdateActivityDetails(CurrentActivity, true);
            }
            finally
            {
                IsUpdatingActivity = false;
            }
        }

        /// <summary>
        /// Opens the video player as a modal page, passing the intro video URL, a portrait
        /// orientation tag and the activity name as the video id.
        /// </summary>
        private async Task ActivityVideoAsync()
        {
            var view = "PgVideoPlayerPage";
            var parameters = new NavigationParameters();
            var videoData = new VideoDataUI
            {
                Url = ActivityIntroVideoUrl,
                Tags = new List<TagKeyValue>
                {
                    new()
                    {
                        Key = "Orientation",
                        Value = ScreenOrientation.Portrait.ToString(),
                    },
                },
                Id = CurrentActivity.ScheduledActivity.Name,
            };

            parameters.Add(ApplicationWideConstants.HomeWorkoutData, videoData);

            await OnNavigateModalRequest(view, parameters);
        }

        /// <summary>
        /// Runs the current action and reacts to its result. The outer finally reloads the activity
        /// when the action publishes updates, and clears IsUpdatingActivity on every path.
        /// </summary>
        private async Task ButtonActionRequest()
        {
            try
            {
                IsUpdatingActivity = true;

                try
                {
                    // The action returns a delegate for this activity, and the delegate performs
                    // the request.
                    var actionToPerform = CurrentActivity.Action.GetAction(CurrentActivity);
                    var result = await actionToPerform();

                    // An unsuccessful result that is not an exception skips all follow-up steps
                    // except the reload in finally.
                    if (result.IsSuccessful)
                    {
                        var userEvent = CurrentActivity.Action.GetUserEvent(CurrentActivity);

                        // Tracking is posted only when the action supplies an event with a
                        // non-empty name.
                        if (userEvent is not null && !string.IsNullOrEmpty(userEvent.EventName))
                        {
                            UserEventService.PostEvent(userEvent, UserEventPropertiesHelper.GetActivityEventProperties(CurrentActivity));
                        }

                        if (CurrentActivity.Action.ShouldPublishUpdateEvent)
                        {
                            _activityUpdatedEvent.Publish(new ScheduledActivityUpdatedEventArgs(CurrentActivity.ScheduledActivity.Id));
                        }

                        // The message is null when the result carries no message id.
                        var translatedMessage = result.MessageId != null ? 
                            TranslationService.GetTranslation(result.MessageId, "ApiActionResultMessages") : null;

                        // Navigation options take precedence; with none, the message is shown as a
                        // toast only if the page is no longer active.
                        if (CurrentActivity.Action.NavigationOptions is { })
                        {
                            await HandleActionNavigation(CurrentActivity, translatedMessage);
                        }
                        else if (_hasNavigatedAway)
                        {
                            DialogService.Toast(translatedMessage);
                        }

                        // Runs after any action navigation.
                        if (_linkedActivity is not null)
                        {
                            var parameters = new NavigationParameters();
                            parameters.Add(ApplicationWideConstants.SelectedActivity, _linkedActivity);
                            parameters.Add(ApplicationWideConstants.SelectedActivityIsStale, true);

                            await OnNavigateRequest(ApplicationWideConstants.ActivityDetailsPage, parameters);
                        }
                    }
                }
                catch (ApiExceptionBase exception)
                {
                    // Only not-found and bad-request errors publish an update and go back with the
                    // current activity; other API errors are only rethrown.
                    if (exception is NotFoundException || exception is BadRequestException)
                    {
                        _activityUpdatedEvent.Publish(new ScheduledActivityUpdatedEventArgs(CurrentActivity.ScheduledActivity.Id));

                        var parameters = new NavigationParameters();
                        parameters.Add(ApplicationWideConstants.SelectedActivity, CurrentActivity);

                        await OnNavigateBackRequest(parameters);
                    }

                    throw;
                }
            }
            finally
            {
                // The activity is reloaded as stale before the flag is cleared, so the button
                // stays blocked until the new state arrives; the inner finally clears the flag
                // even if the reload throws.
                if (CurrentActivity.Action.ShouldPublishUpdateEvent)
                {
                    try
                    {
                        await UpdateActivityDetails(CurrentActivity, true);
                    }
                    finally
                    {
                        IsUpdatingActivity = false;
                    }
                }
                else
                {
                    IsUpdatingActivity = false;
                }
            }
        }

        protected override Task OnIsActiveChangedAsync()
        {
            // Becomes true when the page stops being active and false when it becomes active
            // again.
            _hasNavigatedAway = !IsActive;

            return base.OnIsActiveChangedAsync();
        }

        private async Task HandleActionNavigation(MemberScheduledActivity activity, string message)
        {
            // Page navigation passes the toast message, the activity and, when set, the tab id;
            // ExternalBrowser opens the Page value externally; EmbeddedBrowser opens it as a modal
            // page with a utmContentOverride. Any other type does nothing.
            switch (CurrentActivity.Action.NavigationOptions.Type)
            {
                case NavigationType.Page:
                    var internalNavigationParameters = new NavigationParameters();
                    internalNavigationParameters.Add(ApplicationWideConstants.ToastMessage, message);
                    internalNavigationParameters.Add(ApplicationWideConstants.SelectedActivity, CurrentActivity);
                    if (!string.IsNullOrEmpty(CurrentActivity.Action.NavigationOptions.TabItemId))
                    {
                        internalNavigationParameters.Add("Tab", CurrentActivity.Action.NavigationOptions.TabItemId);
                    }

                    await OnNavigateRequest(CurrentActivity.Action.NavigationOptions.Page, internalNavigationParameters);
                    break;
                case NavigationType.ExternalBrowser:
                    await OnNavigateExternalRequestAsync(CurrentActivity.Action.NavigationOptions.Page);
                    break;
                case NavigationType.EmbeddedBrowser:
                    var navParams = new NavigationParameters();
                    navParams.Add("utmContentOverride", ApplicationWideConstants.Bookings);
                    await OnNavigateModalRequest(CurrentActivity.Action.NavigationOptions.Page, navParams);
                    break;
            }
        }
    }
}
