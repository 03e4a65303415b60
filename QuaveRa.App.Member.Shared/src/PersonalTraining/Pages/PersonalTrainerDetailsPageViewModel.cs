/*
 * Shows one personal trainer's details and lets the member send them an enquiry by SMS or email.
 * OnInitializeAsync takes the trainer from the navigation parameters, then builds the incentive
 * tag text and the list of contact actions from it. NavigateToContactOptionsCommand runs
 * HandleEnquireNow, which offers those actions in an action sheet and opens the chosen composer
 * with a message naming the member. If composing throws, a translated alert is shown that names
 * the contact detail instead. The localized labels kept in the resource-string fields are both
 * what the sheet displays and what the chosen action is compared against.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.PersonalTraining.Pages;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.XamarinEssentialsWrapper;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Essentials;
using DevicePlatform = Xamarin.Essentials.DevicePlatform;

namespace QuaveRa.App.Member.Shared.PersonalTraining.Pages
{
    [ResourceClass(Category = "PersonalTrainerDetailsPageText")]
    public class PersonalTrainerDetailsPageViewModel : ViewModelBase
    {
        private readonly IDialogService _dialogService;
        private readonly ICachedMemberClient _cachedMemberClient;
        private readonly IXamarinEssentialsServiceWrapper _xamarinEssentialsService;
        /// <summary>
        /// These labels serve as the action-sheet entries and as the values HandleEnquireNow
        /// matches by string equality. If the SMS and email labels were equal, the SMS branch would
        /// always win.
        /// </summary>
        [ResourceString] private string _sendViaEmail;
        [ResourceString] private string _sendViaSms;
        [ResourceString] private string _personalTrainerEnquirePrePopulatedMessageTitle;
        [ResourceString] private string _enquireDialogTitle;
        [ResourceString] private string _incentiveSeperator;
        [ResourceString] private string _enquireDialogCancelButtonName;
        [ResourceString] private string _featureNotSupportedDialogTitle;
        [ResourceString] private string _featureNotSupportedAcceptButtonName;
        private PersonalTrainingTrainerProfileData _personalTrainer;
        private string _emailAddress;
        private string _phoneNumber;
        private System.Windows.Input.ICommand _navigateToContactOptionsCommand;
        public string PtTags
        {
            get => _ptTags;
            set => SetProperty(ref _ptTags, value);
        }

        public PersonalTrainingTrainerProfileData PersonalTrainer
        {
            get => _personalTrainer;
            set => SetProperty(ref _personalTrainer, value);
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public System.Windows.Input.ICommand NavigateToContactOptionsCommand
        {
            get => _navigateToContactOptionsCommand;
            set => SetProperty(ref _navigateToContactOptionsCommand, value);
        }

        private string _ptTags = string.Empty;
        /// <summary>
        /// Holds only the SMS and email labels. Entries are added and never removed, so the options
        /// from the first call stay in place.
        /// </summary>
        public readonly List<string> AvailableUserActions = new List<string>();

        public PersonalTrainerDetailsPageViewModel(IViewModelBaseServices baseViewModelServices,
            IDialogService dialogService,
            ICachedMemberClient cachedMemberClient,
            IXamarinEssentialsServiceWrapper xamarinEssentialsService) : base(baseViewModelServices)
        {
            _dialogService = dialogService;
            _cachedMemberClient = cachedMemberClient;
            _xamarinEssentialsService = xamarinEssentialsService;

            // The hardware back button reuses the same command, so both back paths behave alike.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            NavigateToContactOptionsCommand = HandledByPrismAsync(HandleEnquireNow);
            OnHardwareBackButton = BackCommand;
        }

        /// <summary>
        /// Missing contact details become empty strings, so the emptiness checks and the composers
        /// never see null. The Contains checks stop a repeat call from adding duplicates. For
        /// example, a phone number with no email gives one entry, the SMS label. With both present,
        /// SMS comes before email.
        /// </summary>
        public void ProcessPtContactOptions()
        {
            PhoneNumber = PersonalTrainer?.ContactDetails?.TelephoneNumber ?? "";
            EmailAddress = PersonalTrainer?.ContactDetails?.EmailAddress ?? "";

            if (!string.IsNullOrEmpty(PhoneNumber) && !AvailableUserActions.Contains(_sendViaSms))
            {
                AvailableUserActions.Add(_sendViaSms);
            }

            if (!string.IsNullOrEmpty(EmailAddress) && !AvailableUserActions.Contains(_sendViaEmail))
            {
                AvailableUserActions.Add(_sendViaEmail);
            }
        }

        public async Task HandleEnquireNow()
        {
            // Only Android gets a title on the sheet; other platforms pass null. The returned
            // action is the label the member picked.
            var action = await _dialogService.ActionSheetAsync(
                _xamarinEssentialsService.GetDevicePlatform() == DevicePlatform.Android ? _enquireDialogTitle : null,
                null,
                _enquireDialogCancelButtonName, 
                null,
                -1,
                AvailableUserActions.ToArray());
            // The body is fetched once the sheet closes, whatever was chosen, so the member
            // details are loaded even when the member cancels.
            var prePopulatedMessageBody = await ProcessPrePopulatedMessageContent();

            if (action == _sendViaSms)
            {
                try
                {
                    // The SMS is addressed only to the trainer's number.
                    var message = new SmsMessage(prePopulatedMessageBody, new[]{PhoneNumber});
                    await _xamarinEssentialsService.ComposeSmsAsync(message);
                }
                catch (Exception e) when (e is FeatureNotSupportedException || e != null)
                {
                    await ShowFeatureNotSupportedErrorDialog(_sendViaSms, PhoneNumber);
                }
            }
            else if (action == _sendViaEmail)
            {
                try
                {
                    var subject = _personalTrainerEnquirePrePopulatedMessageTitle;
                    var message = new EmailMessage
                    {
                        Subject = subject,
                        Body = prePopulatedMessageBody,
                        To = new List<string> {EmailAddress}
                    };
                    await _xamarinEssentialsService.ComposeEmailAsync(message);

                }
                catch (Exception e) when (e is FeatureNotSupportedException || e != null)
                {

                    await ShowFeatureNotSupportedErrorDialog(_sendViaEmail, EmailAddress);
                }
            }
        }

        /// <summary>
        /// Nothing is set up unless the "PersonalTrainerDetails" parameter is present. The order
        /// matters: both helpers read PersonalTrainer, so it must be assigned first.
        /// </summary>
        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("PersonalTrainerDetails",
                out PersonalTrainingTrainerProfileData personalTrainingTrainerData))
            {
                PersonalTrainer = personalTrainingTrainerData;
                FormatPtIncentives();
                ProcessPtContactOptions();
            }

            return base.OnInitializeAsync(parameters);
        }

        /// <summary>
        /// When both flags are true, the tag joins the free-taster and online-training texts with
        /// the separator. Otherwise at most one of the two single assignments applies. If neither
        /// flag is true, PtTags keeps its earlier value, which starts out empty. A null flag counts
        /// as false because of the == true comparisons.
        /// </summary>
        public void FormatPtIncentives()
        {
            if (PersonalTrainer.IsRemotePt == true && PersonalTrainer.IsFirstSessionFree == true)
            {
                PtTags = GetPtDetailsTranslations("FreeTaster") +
                         GetPtDetailsTranslations("IncentiveSeperator") +
                         GetPtDetailsTranslations("OnlineTraining");
            }
            else 
            {
                if (PersonalTrainer.IsRemotePt == true)
                    PtTags = GetPtDetailsTranslations("OnlineTraining") ?? "";
                if (PersonalTrainer.IsFirstSessionFree == true)
                    PtTags = GetPtDetailsTranslations("FreeTaster") ?? "";
            }
        }

        /// <summary>
        /// The member's first and last names, joined by a space, are passed as the format argument
        /// of the translated enquiry text.
        /// </summary>
        public async Task<string> ProcessPrePopulatedMessageContent()
        {
            var memberDetails = await _cachedMemberClient.GetMemberDetailsAsync();
            return GetPtDetailsTranslations("PersonalTrainerEnquirePrePopulatedMessageContent",
                memberDetails.PersonalDetails.FirstName + " " + memberDetails.PersonalDetails.LastName);
        }

        /// <summary>
        /// The feature label is lowercased so that it reads naturally inside the sentence. The
        /// failed address or number is included so the member can make contact by hand.
        /// </summary>
        private async Task ShowFeatureNotSupportedErrorDialog(string featureNotSupported, string furtherInfoForContact)
        {
            var errorDialogContent =
                GetPtDetailsTranslations("FeatureNotSupportedDialogMessage", featureNotSupported.ToLower(), furtherInfoForContact);

            await _dialogService.AlertAsync(errorDialogContent,
                _featureNotSupportedDialogTitle,
                _featureNotSupportedAcceptButtonName);
        }

        /// <summary>
        /// Every lookup uses this page's translation category, so each key must exist under
        /// "PersonalTrainerDetailsPageText".
        /// </summary>
        private string GetPtDetailsTranslations(string key, params object[] args)
        {
            return TranslationService.GetTranslation(key, "PersonalTrainerDetailsPageText", args);
        }

    }
}
