/*
 * Collects a guest's personal details, checks them locally, then asks the guest client whether
 * that person already exists before choosing the next page. On initialise the fields are filled
 * from the guest held by the shared join data provider, and an UpdateDateEvent can replace the
 * date of birth at any time. NextStepCommand runs every field rule first; only if all pass does it
 * copy the fields into that shared guest, send them as a Person and act on the result. Errors
 * returned by the server are mapped back onto fields through _validationObjects, which the
 * constructor builds before any command can run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NodaTime;
using Xamarin.Forms.Internals;
using QuaveRa.App.Member.Automation;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Validation;
using QuaveRa.App.Member.Shared.Validation.Rules;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
    
    [ResourceClass(Category = "GuestPersonalDetailsPageText")]
    public class GuestPersonalDetailsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Every rule and every server-reported error uses this message; rules keep whatever value
        /// it holds when InitialiseValidations runs in the constructor.
        /// </summary>
        [ResourceString]
        readonly string _errorInField = null;
        /// <summary>
        /// Negative so that AddYears moves back: the latest allowed birth date is the current
        /// business date minus 16 years, on the same day and month.
        /// </summary>
        private const int LatestDateYears = -16;
        private readonly IDateProvider _dateProvider;
        private readonly IGuestJoinDataProvider _guestJoinDataProvider;
        private readonly IGuestClient _guestClient;
        /// <summary>
        /// Keys are the field names the server reports in ValidationError.FieldName, not the
        /// property names, which is why MobileNumber is stored under "MobilePhoneNumber".
        /// </summary>
        private Dictionary<string, IValidity> _validationObjects;

        public GuestPersonalDetailsPageViewModel(
            IDateProvider dateProvider,
            IGuestJoinDataProvider guestJoinDataProvider,
            IViewModelBaseServices baseViewModelServices,
            IGuestClient guestClient) : base(baseViewModelServices)
        {
            _dateProvider = dateProvider;
            _guestJoinDataProvider = guestJoinDataProvider;
            _guestClient = guestClient;

            // The command's can-execute check reads IsProcessing, which is true while the member
            // check is in flight.
            NextStepCommand = HandledByPrismAsync(OnNextStepAsync, () => !IsProcessing);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button runs the same back navigation as the on-screen back
            // command.
            OnHardwareBackButton = BackCommand;

            // Dates arrive from a separate picker through this event and are written to
            // DateOfBirth on the UI thread.
            SubscribeToEvent<UpdateDateEvent, UpdateDateEventArgs>(HandleUpdateDate);

            // Must run here, since Validate and UpdateValidationErrors read _validationObjects and
            // would fail if it were still null.
            InitialiseValidations();
        }

        private async Task HandleUpdateDate(UpdateDateEventArgs args)
        {
            await ExecuteOnUIThreadAsync(() =>
            {
                DateOfBirth.Value = args.Date;
            });
        }

        public ValidatableObject<string> FirstName { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> LastName { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> EmailAddress { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> MobileNumber { get; } = new ValidatableObject<string>();
        public ValidatableObject<string> Postcode { get; } = new ValidatableObject<string>();

        /// <summary>
        /// Starts at the current time unless PreLoadGuestData or an UpdateDateEvent replaces it.
        /// </summary>
        public ValidatableObject<DateTime> DateOfBirth { get; } = new ValidatableObject<DateTime>()
        {
            Value = DateTime.Now
        };

        public ICommand NextStepCommand
        {
            get => _nextStepCommand;
            private set
            {
                if (Equals(_nextStepCommand, value))
                    return;

                _nextStepCommand = value;
                OnPropertyChanged(nameof(NextStepCommand));
            }
        }

        private async Task OnNextStepAsync()
        {
            // Validate checks every field, so all invalid fields show their message at once rather
            // than only the first.
            if (!Validate())
            {
                return;
            }

            // The finally block resets this even if the client call throws; the exception still
            // propagates out of the command.
            IsProcessing = true;

            try
            {
                // validate member does not exist or create member
                await CheckMemberExistsOrCreate();
            }
            finally
            {
                IsProcessing = false;
            }
        }

        [ResourceString(Key = nameof(PageTitle))]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                    return;

                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public bool IsProcessing
        {
            get => _isProcessing;
            set
            {
                if (_isProcessing == value)
                    return;

                _isProcessing = value;
                OnPropertyChanged(nameof(IsProcessing));
            }
        }

        public override async Task OnInitializeAsync(Prism.Navigation.INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // Restores what the guest entered earlier, so coming back to this page keeps the
            // fields filled.
            PreLoadGuestData();
        }

        private async Task CheckMemberExistsOrCreate()
        {
            // Also writes the current field values into the provider's shared Guest, so later
            // pages see them even if this call fails.
            var currentGuest = GetGuestData();

            var personData = new Person()
            {
                FirstName = currentGuest.FirstName,
                LastName = currentGuest.LastName,
                DateOfBirth = currentGuest.DateOfBirth,
                Address = new Address()
                {
                    Postcode = currentGuest.Postcode
                },
                ContactDetails = new Contact()
                {
                    EmailAddress = currentGuest.EmailAddress,
                    PhoneNumber = currentGuest.MobilePhoneNumber
                }
            };

            ValidateGuestResult result = await _guestClient.ValidateGuestDataAsync(personData);

            // Errors with no existing person keep the user here with fields marked; an existing
            // person goes to the email-in-use page whatever the errors; no errors and no person
            // goes on to member creation.
            if (result.ValidationErrors.Count > 0 && !result.Exists)
            {
                UpdateValidationErrors(result.ValidationErrors);
            }
            else
            {
                if (result.Exists)
                {
                    await OnNavigateRequest("GuestEmailInUsePage", null);
                }
                else
                {
                    await OnNavigateRequest("GuestCreateMemberPage", null);
                }
            }
        }

        bool Validate()
        {
            // Validating every field first matters because All alone would stop at the first
            // invalid one and leave later fields without messages.
            _validationObjects.Values.ForEach(v => v.Validate());
            return _validationObjects.Values.All(v => v.IsValid);
        }

        void InitialiseValidations()
        {
            FirstName.Validations.AddRange(new List<IValidationRule<string>>
            {
                new IsNotNullOrEmptyRule<string> { ValidationMessage = _errorInField },
            });
            LastName.Validations.AddRange(new List<IValidationRule<string>>
            {
                new IsNotNullOrEmptyRule<string> { ValidationMessage = _errorInField },
            });
            EmailAddress.Validations.AddRange(new List<IValidationRule<string>>
            {
                new IsNotNullOrEmptyRule<string> { ValidationMessage = _errorInField },
                new IsValidEmailAddressRule() { ValidationMessage = _errorInField }
            });
            MobileNumber.Validations.AddRange(new List<IValidationRule<string>>
            {
                new IsValidPhoneNumberRule() { ValidationMessage = _errorInField },
                new IsNotNullOrEmptyRule<string> { ValidationMessage = _errorInField }
            });
            Postcode.Validations.AddRange(new List<IValidationRule<string>>
            {
                new IsNotNullOrEmptyRule<string> { ValidationMessage = _errorInField },
                new IsValidPostcodeRule() { ValidationMessage = _errorInField },
            });
            // Date of birth must fall after EarliestDate and before the 16-year bound; that bound
            // is computed once here, so it stays fixed for the life of this view model.
            DateOfBirth.Validations.AddRange(new List<IValidationRule<DateTime>>
            {
                new IsGreaterThanRule<DateTime>()
                {
                    ValidationMessage = _errorInField,
                    Criteria = EarliestDate
                },
                new IsLessThanRule<DateTime>()
                {
                    ValidationMessage = _errorInField,
                    Criteria = _dateProvider.GetCurrentBusinessDateTime().AddYears(LatestDateYears)
                },
            });
            _validationObjects = new Dictionary<string, IValidity>
            {
                { nameof(FirstName), FirstName },
                { nameof(LastName), LastName },
                { nameof(EmailAddress), EmailAddress },
                { "MobilePhoneNumber", MobileNumber },
                { nameof(Postcode), Postcode },
                { nameof(DateOfBirth), DateOfBirth },
            };
        }

        void UpdateValidationErrors(IList<ValidationError> errors)
        {
            foreach (ValidationError error in errors)
            {
                // Field names without a matching entry are ignored; each matched field gets the
                // same generic message regardless of the server's reason.
                if (_validationObjects.TryGetValue(error.FieldName, out IValidity validationField))
                {
                    validationField.Invalidate(_errorInField);
                }
            }
        }

        private void PreLoadGuestData()
        {
            var guestData = _guestJoinDataProvider.GuestData;

            if(guestData != null)
            {
                FirstName.Value = guestData.FirstName;
                LastName.Value = guestData.LastName;
                Postcode.Value = guestData.Postcode;
                EmailAddress.Value = guestData.EmailAddress;
                MobileNumber.Value = guestData.MobilePhoneNumber;
                // Converts the stored LocalDate to a DateTime at midnight with unspecified kind.
                DateOfBirth.Value = guestData.DateOfBirth.ToDateTimeUnspecified();
            }
        }

        private Guest GetGuestData()
        {
            // Creates the shared guest lazily so the provider always holds the one instance this
            // page fills in and later pages read.
            if(_guestJoinDataProvider.GuestData == null)
            {
                _guestJoinDataProvider.GuestData = new Guest();
            }

            var guestData = _guestJoinDataProvider.GuestData;
            // FromDateTime keeps only the date, so a default value of DateTime.Now loses its time
            // of day here.
            guestData.DateOfBirth = LocalDate.FromDateTime(DateOfBirth.Value);
            guestData.FirstName = FirstName.Value;
            guestData.LastName = LastName.Value;
            guestData.EmailAddress = EmailAddress.Value;
            guestData.MobilePhoneNumber = MobileNumber.Value;
            guestData.Postcode = Postcode.Value;

            return guestData;
        }

        bool _isProcessing;

        string _pageTitle;
        ICommand _nextStepCommand;
        /// <summary>
        /// Parsed with the en-GB culture so the day-month-year text reads the same on any device
        /// culture.
        /// </summary>
        static readonly DateTime EarliestDate = DateTime.Parse("31 Dec 1900", new CultureInfo("en-GB"));
    }
}
