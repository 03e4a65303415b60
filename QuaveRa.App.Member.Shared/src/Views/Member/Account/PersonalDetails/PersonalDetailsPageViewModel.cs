/*
 * Shows the signed-in member's personal and contact details as two titled list groups, and for
 * guests can offer account deletion. On navigation it first decides whether the delete row should
 * appear, then loads member and membership details in parallel. It copies the member fields into
 * bindable properties and rebuilds the grouped list from those properties. The same load runs
 * again whenever a MemberAccountDetailsResetEvent arrives. Deleting asks for confirmation, deletes
 * the guest, logs out and returns to the login page.
 */
using DateFormatKeys = QuaveRa.App.Member.Shared.Brand.Resources.Text.DateTimeFormats;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Dates;
using QuaveRa.App.Member.Shared.Services.Login;
using Xamarin.Forms.Internals;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails
{
    [ResourceClass(Category = "PersonalDetailsPageText")]
    public class PersonalDetailsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// When the member's postcode equals this exact value, the postcode row is left out of the
        /// General group instead of being shown.
        /// </summary>
        private const string DefaultPostcode = "00000";

        private readonly IDateFormatter _dateFormatter;
        private readonly IGuestClient _guestClient;
        private readonly ILogoutService _logOutService;
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IUrlProvider _urlProvider;
        /// <summary>
        /// Set once per navigation in OnNavigatedToAsync, before the data loads; reloads triggered
        /// by the reset event reuse the last value.
        /// </summary>
        private bool _shouldShowDeleteAccountButton;

        private string _emailAddress;
        private string _postcode;
        private string _mobileNumber;
        private string _dateOfBirth;
        private string _lastName;
        private string _firstName;
        private ObservableCollection<ListItemGroup> _personalDetails;
        private string _pageTitle;

        /// <summary>
        /// Each of these fields is read as a row title, group title or dialog text in
        /// CreatePersonalDetailsList or DeleteAccountAsync.
        /// </summary>
        [ResourceString]
        private readonly string _personalDetailsFirstName = default;

        [ResourceString]
        private readonly string _personalDetailsLastName = default;

        [ResourceString]
        private readonly string _personalDetailsDoB = default;

        [ResourceString]
        private readonly string _personalDetailsPostcode = default;

        [ResourceString]
        private readonly string _personalDetailsEmail = default;

        [ResourceString]
        private readonly string _personalDetailsMobileNumber = default;

        [ResourceString]
        private readonly string _personalDetailsGeneral = default;

        [ResourceString]
        private readonly string _personalDetailsContactDetails = default;

        [ResourceString]
        private readonly string _personalDetailsNotProvided = default;

        [ResourceString]
        private readonly string _personalDetailsDeleteAccountButton = default;

        [ResourceString]
        private readonly string _personalDetailsConfirmDeleteAccountMessage = default;

        [ResourceString]
        private readonly string _personalDetailsConfirmDeleteAccountTitle = default;

        [ResourceString]
        private readonly string _personalDetailsConfirmDeleteAccountYesButton = default;

        [ResourceString]
        private readonly string _personalDetailsConfirmDeleteAccountNoButton = default;

        public PersonalDetailsPageViewModel(
            IDateFormatter dateFormatter,
            IGuestClient guestClient,
            ILogoutService logOutService,
            ICachedMemberClient memberClient,
            ICachedMembershipClient membershipClient,
            IUrlProvider urlProvider,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _dateFormatter = dateFormatter;
            _guestClient = guestClient;
            _logOutService = logOutService;
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _urlProvider = urlProvider;
            // The delete command is always created, but it only becomes reachable when
            // CreatePersonalDetailsList adds the delete row.
            DeleteAccountCommand = HandledByPrismAsync(DeleteAccountAsync);

            // When the feature switch is off, EditContactDetailsCommand stays null, so anything
            // bound to it must cope with a null command.
            if (FeatureSwitchProvider.Membership.ShowEditContactDetailsButton)
            {
                EditContactDetailsCommand = HandledByPrismAsync(EditContactDetailsAsync);
            }

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button shares the same command instance as the on-screen back
            // action.
            OnHardwareBackButton = BackCommand;

            // Any later MemberAccountDetailsResetEvent re-runs the full load, refreshing both the
            // properties and the list.
            SubscribeToEventTaskBool<MemberAccountDetailsResetEvent>(LoadDataAsync);
        }

        public string EmailAddress
        {
            get => _emailAddress;
            private set
            {
                // The ordinal comparison skips PropertyChanged when the value is unchanged, so
                // reloading identical data raises no notifications; the setters below follow the
                // same pattern.
                if (string.Equals(_emailAddress, value, StringComparison.Ordinal)) return;
                _emailAddress = value;
                OnPropertyChanged();
            }
        }

        public string Postcode
        {
            get => _postcode;
            private set
            {
                if (string.Equals(_postcode, value, StringComparison.Ordinal)) return;
                _postcode = value;
                OnPropertyChanged();
            }
        }

        public string MobileNumber
        {
            get => _mobileNumber;
            private set
            {
                if (string.Equals(_mobileNumber, value, StringComparison.Ordinal)) return;
                _mobileNumber = value;
                OnPropertyChanged();
            }
        }

        public string DateOfBirth
        {
            get => _dateOfBirth;
            private set
            {
                if (string.Equals(_dateOfBirth, value, StringComparison.Ordinal)) return;
                _dateOfBirth = value;
                OnPropertyChanged();
            }
        }

        public string LastName
        {
            get => _lastName;
            private set
            {
                if (string.Equals(_lastName, value, StringComparison.Ordinal)) return;
                _lastName = value;
                OnPropertyChanged();
            }
        }

        public string FirstName
        {
            get => _firstName;
            private set
            {
                if (string.Equals(_firstName, value, StringComparison.Ordinal)) return;
                _firstName = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ListItemGroup> PersonalDetails
        {
            get => _personalDetails;
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check;
                // each reload builds a new collection and therefore always notifies.
                if (Equals(_personalDetails, value)) return;
                _personalDetails = value;
                OnPropertyChanged();
            }
        }

        public ICommand DeleteAccountCommand { get; }

        public ICommand EditContactDetailsCommand { get; }

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The list is rebuilt even when GetMemberAccountDetails returns false, so in that case it
        /// shows the previous values, or on a first load, null values that become the not-provided
        /// text. It always returns true.
        /// </summary>
        private async Task<bool> LoadDataAsync()
        {
            await GetMemberAccountDetails();
            PersonalDetails = CreatePersonalDetailsList();
            return true;
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // This order matters, because CreatePersonalDetailsList reads
            // _shouldShowDeleteAccountButton and would otherwise use the value from the previous
            // navigation.
            _shouldShowDeleteAccountButton = await ShouldShowDeleteAccountButton();
            await LoadDataAsync();
        }

        private async Task<bool> GetMemberAccountDetails()
        {
            // Both fetches are started on the thread pool before either is awaited, so they run
            // concurrently.
            var currentMember = Task.Run(() => _memberClient.GetMemberDetailsAsync());
            var currentMembership = Task.Run(() => _membershipClient.GetMembershipDetailsAsync());
            await FireAndForgetStatusHelper.WhenAll(currentMember, currentMembership);

            // If either result is null, no property is updated and IsBusy is left as it is. The
            // membership result is checked here but not otherwise used.
            if (currentMember.Result == null ||
                currentMembership.Result == null)
            {
                return false;
            }

            var details = currentMember.Result.PersonalDetails;
            FirstName = details.FirstName;
            LastName = details.LastName;
            EmailAddress = details.ContactDetails.EmailAddress;
            // The format is looked up by the key name "ShortDateB", taken from the resource class
            // through nameof so that a renamed key fails at compile time.
            DateOfBirth = _dateFormatter.FormatFromKey(nameof(DateFormatKeys.ShortDateB), details.DateOfBirth);
            // For example, "+44 1234 567890" becomes "01234 567890". The match needs the trailing
            // space, so "+441234567890" is unchanged, and a null number stays null.
            MobileNumber = details.ContactDetails.PhoneNumber?.Replace("+44 ", "0");
            Postcode = details.Address.Postcode;

            IsBusy = false;
            return true;
        }

        /// <summary>
        /// Builds General (names, date of birth, optional postcode) and Contact Details (email,
        /// mobile, optional delete row), marking the last row of each group.
        /// </summary>
        private ObservableCollection<ListItemGroup> CreatePersonalDetailsList()
        {
            var listGroup1 = new List<SimpleListItem>
            {
                new TextListItem
                {
                    Title = _personalDetailsFirstName,
                    Description = FirstName
                },
                new TextListItem
                {
                    Title = _personalDetailsLastName,
                    Description = LastName
                },
                new TextListItem
                {
                    Title = _personalDetailsDoB,
                    Description = DateOfBirth
                }
            };

            // When the postcode row is added it is the group's final row. When it is left out,
            // this method sets IsLastGroupItem on no item in the group.
            if (Postcode != DefaultPostcode)
            {
                listGroup1.Add(new TextListItem
                {
                    Title = _personalDetailsPostcode,
                    Description = Postcode,
                    IsLastGroupItem = true
                });
            }

            var listGroup2 = new List<SimpleListItem>
            {
                new TextListItem
                {
                    Title = _personalDetailsEmail,
                    Description = EmailAddress
                },
                new TextListItem
                {
                    Title = _personalDetailsMobileNumber,
                    Description = MobileNumber
                }
            };

            if (_shouldShowDeleteAccountButton)
            {
                var deleteButton = new CommandListItem
                {
                    Title = _personalDetailsDeleteAccountButton,
                    MainCommand = DeleteAccountCommand
                };
                listGroup2.Add(deleteButton);
            }

            // Group 2 always holds at least two items, so Last() cannot throw. It marks either the
            // delete row or the mobile row.
            listGroup2.Last().IsLastGroupItem = true;

            // process any items with a missing description field
            ApplyDefaultValueForMissingDescription(listGroup1.OfType<TextListItem>().Where(i => string.IsNullOrEmpty(i.Description)));
            ApplyDefaultValueForMissingDescription(listGroup2.OfType<TextListItem>().Where(i => string.IsNullOrEmpty(i.Description)));

            // Group order is fixed: General first, then Contact Details.
            return new ObservableCollection<ListItemGroup>(new List<ListItemGroup>
            {
                new ListItemGroup(listGroup1) { GroupTitle = _personalDetailsGeneral },
                new ListItemGroup(listGroup2) { GroupTitle = _personalDetailsContactDetails }
            });
        }

        /// <summary>
        /// Items are changed in place. The deferred Where filter tests each item once as it is
        /// enumerated, so assigning a non-empty description during the loop does not disturb it.
        /// </summary>
        private void ApplyDefaultValueForMissingDescription(
            IEnumerable<TextListItem> itemsWithMissingDescription)
        {
            foreach (var item in itemsWithMissingDescription)
            {
                item.Description = _personalDetailsNotProvided;
            }
        }

        private Task DeleteAccountAsync()
        {
            // The async lambda is the confirm action. If DeleteGuestAsync throws, LogoutAsync is
            // not reached and the user stays on this page.
            return PopupDialogService.ConfirmAsync(
                _personalDetailsConfirmDeleteAccountTitle,
                _personalDetailsConfirmDeleteAccountMessage,
                _personalDetailsConfirmDeleteAccountYesButton,
                async () =>
                {
                    await _guestClient.DeleteGuestAsync();
                    await LogoutAsync();
                },
                _personalDetailsConfirmDeleteAccountNoButton);
        }

        private async Task EditContactDetailsAsync()
        {
            // Opens the member profile URL through the base class's external navigation rather
            // than editing the details in-app.
            await OnNavigateExternalRequestAsync(_urlProvider.MemberProfileUrl);
        }

        private async Task LogoutAsync()
        {
            // IsBusy covers only the logout call and is cleared before navigating to the login
            // page.
            IsBusy = true;
            // The flag tells the logout service not to make authorised API requests, since the
            // account may already have been deleted.
            await _logOutService.LogoutAsync(isAuthorizedToMakeApiRequests: false);
            IsBusy = false;

            await NavigateToLoginPage();
        }

        private async Task<bool> ShouldShowDeleteAccountButton()
        {
            // This is a separate fetch from the parallel pair in GetMemberAccountDetails, issued
            // through the same cached member client.
            var currentMember = await _memberClient.GetMemberDetailsAsync();
            var isGuest = currentMember.MemberStatus == MemberStatus.Guest;
            // The delete row appears only when the member is a guest and the guest feature switch
            // is on; either condition alone is not enough.
            return isGuest && FeatureSwitchProvider.Guest.ShowDeleteAccountButton;
        }
    }
}
