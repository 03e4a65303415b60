/*
 * Collects a feedback category, a star rating and a message, and lets the send command run only
 * when they form a valid submission. The category comes from the "feedbackCategory" navigation
 * parameter, which also chooses the heading. Sending checks for internet access, flags the page as
 * sending and busy, and calls the feedback service. On success it posts a user event and navigates
 * back with the rating. If the service throws one of four listed API exceptions, it shows an error
 * popup instead; other exceptions leave the method.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Services.Feedback;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Views.Member.Feedback
{
    [ResourceClass(Category = "FeedbackPageText")]
    public class FeedbackPageViewModel : ViewModelBase
    {
        private readonly IFeedbackService _feedbackService;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Set only after the service call returns and never reset, so it stays true for the rest
        /// of this instance's life.
        /// </summary>
        private bool _feedbackSent;
        private INavigationParameters _parameters;

        public string Message { get; set; } = "";
        public int Rating { get; set; }
        public FeedbackCategory? Category { get; set; }

        public DelegateCommand SendFeedback { get; }

        public bool SendingFeedback { get; set; }

        [ResourceString]
        public override string PageTitle { get; set; }

        public string Heading { get; set; }

        /// <summary>
        /// These readonly string fields are null in this code and are only passed to dialogs or
        /// returned as headings.
        /// </summary>
        [ResourceString(Key = "FeedbackInternetRequired")]
        private readonly string _connectionRequiredMessage = null;

        [ResourceString(Key = "FeedbackSendFailed")]
        private readonly string _failedToSendFeedbackMessage = null;

        [ResourceString(Key = "FeedbackThanks")]
        private readonly string _feedbackSentConfirmationMessage = null;

        [ResourceString(Key = "FeedbackAlertDialogTitle")]
        private readonly string _alertDialogTitle = null;

        [ResourceString]
        private readonly string _overallExperienceHeading = null;

        [ResourceString]
        private readonly string _homeWorkoutsHeading = null;

        [ResourceString]
        private readonly string _trainingPlansHeading = null;

        public FeedbackPageViewModel(
            IFeedbackService feedbackService,
            IConnectionService connectionService,
            IViewModelBaseServices baseViewModelServices
        ) : base(baseViewModelServices)
        {
            _feedbackService = feedbackService;
            _connectionService = connectionService;

            // ObservesProperty makes Prism re-query CanSendFeedbackRequest whenever any of these
            // four properties raises a change notification.
            SendFeedback = HandledByPrismAsync(SendFeedbackRequest, CanSendFeedbackRequest)
                .ObservesProperty(() => Rating)
                .ObservesProperty(() => Message)
                .ObservesProperty(() => Category)
                .ObservesProperty(() => SendingFeedback);

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            _parameters = parameters;
            // When the parameter is absent, Category stays null, so the send command stays
            // disabled and Heading stays unset.
            if (_parameters.TryGetValue("feedbackCategory", out FeedbackCategory category))
            {
                this.Category = category;
                Heading = GetHeading(Category);
            }
        }

        /// <summary>
        /// A null category or any category other than the two listed gets the overall-experience
        /// heading.
        /// </summary>
        private string GetHeading(FeedbackCategory? categoryKey)
        {
            switch (categoryKey)
            {
                case FeedbackCategory.Workouts:
                    return _homeWorkoutsHeading;
                case FeedbackCategory.TrainingPlans:
                    return _trainingPlansHeading;
                default:
                    return _overallExperienceHeading;
            }
        }

        /// <summary>
        /// Computed on every read, with no change notification raised for it in this class.
        /// </summary>
        public bool IsButtonEnabled => CanSendFeedbackRequest();

        public bool CanSendFeedbackRequest()
        {
            if (Category == null)
                return false;

            if (SendingFeedback)
                return false;

            // Rating 0 blocks sending, and ratings 1 and 2 also need a non-empty message. Ratings
            // 3 to 5, or any other value, pass. For example, rating 2 with "" gives false, while
            // rating 4 with "" gives true.
            switch (Rating)
            {
                case 1:
                case 2:
                    if (string.IsNullOrEmpty(Message))
                        return false;
                    break;
                case 0:
                    return false;
            }

            return true;
        }

        private FeedbackRating GetRating(int rating)
        {
            switch (rating)
            {
                case 1:
                    return FeedbackRating.OneStar;
                case 2:
                    return FeedbackRating.TwoStar;
                case 3:
                    return FeedbackRating.ThreeStar;
                case 4:
                    return FeedbackRating.FourStar;
                case 5:
                    return FeedbackRating.FiveStar;
                // Any rating outside 1 to 5 is sent as OneStar. For example, 7 passes
                // CanSendFeedbackRequest and is mapped here to OneStar.
                default:
                    return FeedbackRating.OneStar;
            }
        }

        private async Task SendFeedbackRequest()
        {
            // Returns before SendingFeedback is set, so the outer finally does not run and the
            // command state is unchanged.
            if (!_connectionService.InternetAccessAvailable())
            {
                await PopupDialogService.ErrorAsync(_connectionRequiredMessage, _alertDialogTitle);
                return;
            }

            try
            {
                SendingFeedback = true;
                IsBusy = true;

                try
                {
                    await _feedbackService.SendFeedbackAsync(
                        this.Category ?? FeedbackCategory.TallyCard,
                        GetRating(this.Rating),
                        Message);
                    _feedbackSent = true;
                    DialogService.Toast(_feedbackSentConfirmationMessage);
                }
                catch (Exception e) when (e is UnprocessableEntityException ||
                                          e is BadRequestException ||
                                          e is NotFoundException ||
                                          e is InternalServerErrorException)
                {
                }
                finally
                {
                    // Clears the busy state before either the navigation or the error popup
                    // happens.
                    IsBusy = false;
                }

                if (_feedbackSent)
                {
                    UserEventService.PostEvent(WellKnownUserEvents.AppFeedbackSent);
                    // The raw integer rating, not the mapped FeedbackRating, goes back to the
                    // previous page under "feedbackSent".
                    var parameters = new NavigationParameters {{"feedbackSent", Rating}};
                    await OnNavigateBackRequest(parameters);
                    return;
                }

                await PopupDialogService.ErrorAsync(_failedToSendFeedbackMessage, _alertDialogTitle);
            }
            finally
            {
                // Runs after navigation, after the failure popup, and after any exception not
                // caught above. Resetting the flag re-triggers the observed CanExecute check for
                // the command.
                SendingFeedback = false;
            }
        }
    }
}
