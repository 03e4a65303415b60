/*
 * Adds an enquiry action to embedded-browser pages whose URL contains the personal-trainer path.
 * Process runs script in the page to read the trainer's phone and email values, stores them, and
 * records which send options exist. HandleEnquireNow then shows an action sheet of those options,
 * builds a message naming the member, and opens the device's SMS or email composer, showing an
 * alert when composing fails. The constructor fills the resource-string fields through the
 * translation service.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.XamarinEssentialsWrapper;
using QuaveRa.App.Member.Shared.Views;

using Prism.Commands;
using Xamarin.Essentials;

namespace QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.AddViewRules
{
    /// <summary>
    /// This category matches the one passed to GetTranslation below, so the resolved fields and the
    /// formatted dialog texts come from the same text set.
    /// </summary>
    [ResourceClass(Category = "BrowserPageText")]
    public class PersonalTrainerAddViewRuleViewModel : ViewModelBase, IBrowserAddViewRule
    {
        private readonly IDialogService _dialogService;
        private readonly ICachedMemberClient _cachedMemberClient;
        private readonly IXamarinEssentialsServiceWrapper _xamarinEssentialsService;
        private readonly ITranslationService _translationService;

        private string _phoneNumber;
        private string _emailAddress;

        /// <summary>
        /// After ResolveProperties runs, these fields hold translated labels. The SMS and email
        /// labels serve both as action-sheet entries and as the values the user's choice is
        /// compared against.
        /// </summary>
        [ResourceString]
        private string _sendViaEmail;
        [ResourceString]
        private string _sendViaSms;
        [ResourceString]
        private string _personalTrainerEnquirePrePopulatedMessageTitle;
        [ResourceString]
        private string _enquireDialogTitle;
        [ResourceString]
        private string _enquireDialogCancelButtonName;
        [ResourceString]
        private string _featureNotSupportedDialogTitle;
        [ResourceString]
        private string _featureNotSupportedAcceptButtonName;

        public string EmailAddress
        {
            get => _emailAddress;
            set
            {
                // Equal values are skipped so no redundant notifications fire; a real change also
                // raises HasContent, which is derived from both contact fields.
                if (string.Equals(_emailAddress, value, StringComparison.Ordinal))
                {
                    return;
                }

                _emailAddress = value;
                OnPropertyChanged(nameof(HasContent));
                OnPropertyChanged(nameof(EmailAddress));
            }
        }
        
        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (string.Equals(_phoneNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                _phoneNumber = value;
                OnPropertyChanged(nameof(HasContent));
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }

        private string _enquireNowButtonName;

        [ResourceString]
        public string EnquireNowButtonName
        {
            get => _enquireNowButtonName;
            set
            {
                if (string.Equals(_enquireNowButtonName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _enquireNowButtonName = value;
                OnPropertyChanged(nameof(EnquireNowButtonName));
            }
        }

        private DelegateCommand _sendEnquireNowCommand;

        public DelegateCommand SendEnquireNowCommand
        {
            get => _sendEnquireNowCommand;
            set
            {
                if (Equals(_sendEnquireNowCommand, value))
                {
                    return;
                }

                _sendEnquireNowCommand = value;
                OnPropertyChanged(nameof(SendEnquireNowCommand));
            }
        }
        
        /// <summary>
        /// This list grows as Process finds contact values and nothing here removes entries. The
        /// Contains checks keep each label in it at most once.
        /// </summary>
        private List<string> _availableUserActions = new List<string>();
        public string MatchUrl = "/personal-trainer/";

        public PersonalTrainerAddViewRuleViewModel(
            IViewModelBaseServices baseViewModelServices,
            IDialogService dialogService,
            ICachedMemberClient cachedMemberClient,
            IXamarinEssentialsServiceWrapper xamarinEssentialsService,
            ITranslationService translationService) : base(baseViewModelServices)
        {
            _dialogService = dialogService;
            _cachedMemberClient = cachedMemberClient;
            _xamarinEssentialsService = xamarinEssentialsService;
            _translationService = translationService;
            SendEnquireNowCommand = HandledByPrismAsync(HandleEnquireNow);
            _translationService.ResolveProperties(this);
        }

        public bool IsMatch(string url)
        {
            // This is a plain substring test, so any URL containing this path anywhere matches.
            return url.Contains(MatchUrl);
        }

        public async void Process(Func<string, Task<string>> executeJavascript)
        {
            try
            {
                var phoneNumber = await executeJavascript("document.getElementById('pt-phone-link').getAttribute('value');");
                var email = await executeJavascript("document.getElementById('pt-email-link').getAttribute('value');");

                // Null script results become empty strings, so HasContent and the option checks
                // below treat a missing value like an empty one.
                PhoneNumber = phoneNumber ?? "";
                EmailAddress = email ?? "";
                
                if (!string.IsNullOrEmpty(PhoneNumber) && !_availableUserActions.Contains(_sendViaSms))
                {
                    _availableUserActions.Add(_sendViaSms);
                }

                if (!string.IsNullOrEmpty(EmailAddress) && !_availableUserActions.Contains(_sendViaEmail))
                {
                    _availableUserActions.Add(_sendViaEmail);
                }
            }
            catch (Exception e)
            {
                // A failure while reading the page leaves the previous values and options
                // unchanged, because both values are assigned only after both scripts return.
                Console.WriteLine(e);
            }
        }

        public bool HasContent => !string.IsNullOrEmpty(EmailAddress) || !string.IsNullOrEmpty(PhoneNumber);

        public async Task HandleEnquireNow()
        {
            // A title is passed only on Android, and other platforms get null. The options are the
            // ones Process gathered, so when neither value was found the sheet offers only cancel.
            var userChoice = await _dialogService.ActionSheetAsync(
                _xamarinEssentialsService.GetDevicePlatform() == DevicePlatform.Android ? _enquireDialogTitle : null,
                null,
                _enquireDialogCancelButtonName,
                null,
                -1,
                _availableUserActions.ToArray()
            );

            // The message is built before the choice is checked, so member details are fetched
            // even when the user cancels.
            var prePopulatedMessage = await ProcessPrePopulatedMessageContent();

            // The choice is compared with the translated labels; a cancel, or any other text,
            // matches neither branch and nothing is sent.
            if (userChoice == _sendViaSms)
            {
                try
                {
                    var message = new SmsMessage(prePopulatedMessage, new[] {PhoneNumber});
                    await _xamarinEssentialsService.ComposeSmsAsync(message);
                }
                catch (Exception e) when (e is FeatureNotSupportedException || e is Exception)
                {
                    // Any exception from composing leads to this alert, which includes the option
                    // label and the phone number.
                    await ShowFeatureNotSupportedErrorDialog(_sendViaSms, PhoneNumber);
                }
            }
            else if (userChoice == _sendViaEmail)
            {
                try
                {
                    // The subject is the translated title, and the trainer's address is the only
                    // recipient.
                    var subject = _personalTrainerEnquirePrePopulatedMessageTitle;
                    var message = new EmailMessage
                    {
                        Subject = subject,
                        Body = prePopulatedMessage,
                        To = new List<string>
                        {
                            EmailAddress
                        }
                    };
                    await _xamarinEssentialsService.ComposeEmailAsync(message);
                }
                catch (Exception e) when (e is FeatureNotSupportedException || e is Exception)
                {
                    await ShowFeatureNotSupportedErrorDialog(_sendViaEmail, EmailAddress);
                }
            }
        }

        private async Task ShowFeatureNotSupportedErrorDialog(string featureNotSupported, string furtherInfoForContact)
        {
            // The message text is formatted from the lower-cased option label and the contact
            // value, for example the SMS label and the phone number read by Process.
            var errorDialogContent = _translationService.GetTranslation(
                "FeatureNotSupportedDialogMessage", 
                "BrowserPageText", 
                featureNotSupported.ToLower(), 
                furtherInfoForContact
            );
            await _dialogService.AlertAsync(
                errorDialogContent,
                _featureNotSupportedDialogTitle,
                _featureNotSupportedAcceptButtonName
            );
        }

        public async Task<string> ProcessPrePopulatedMessageContent()
        {
            MemberDetails memberDetails = await _cachedMemberClient.GetMemberDetailsAsync();
            // The first and last names are joined by a single space and formatted into the
            // translated message content; member details and their personal details must not be
            // null.
            var memberFullName =
                $"{memberDetails.PersonalDetails.FirstName} {memberDetails.PersonalDetails.LastName}";
                
            var prePopulatedMessageContent = _translationService.GetTranslation(
                "PersonalTrainerEnquirePrePopulatedMessageContent", 
                "BrowserPageText", 
                memberFullName
            );

            return prePopulatedMessageContent;
        }
    }
}
