/*
 * Builds the membership summary from five requests started together: member details, membership
 * details, membership options and the Premium and Core upgrade options. LoadMembershipAsync turns
 * the results into the banner flags and into one list group whose rows come from
 * CreateMembershipItemsAsync. Each row's button is shown only when a feature switch and a matching
 * membership option, upgrade option or unfreeze check allow it. Option rows open the option's
 * target URL modally with a campaign parameter, upgrades go through the base class, and unfreezing
 * runs in the app and then reloads. The page loads on every navigation to it and again after an
 * account reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership
{
    /// <summary>
    /// "Your gym membership": home gym, membership type, payment day and freeze state, each with
    /// the action the membership options allow (change gym, upgrade, freeze on the web; unfreeze
    /// in the app), the upgrade banners and the leaving section.
    /// </summary>
    [ResourceClass(Category = "GymMembershipPageText")]
    public class GymMembershipPageViewModel : ShowUpgradeViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IFreezeMembershipService _freezeMembershipService;
        private readonly IShowUpgradeService _showUpgradeService;
        /// <summary>
        /// Passed to the freeze service as the unfreeze dialog's texts.
        /// </summary>
        private readonly UnfreezeMembershipDialogText _unfreezeDialogText = new UnfreezeMembershipDialogText();

        private ObservableCollection<ListItemGroup> _membershipDetailsList;
        private bool _noDataAvailable;
        private bool _showPremiumBanner;
        private bool _showCoreBanner;
        /// <summary>
        /// Replaced on each load, with a null result from the client turned into an empty list, so
        /// FindOption always has a list to search.
        /// </summary>
        private IList<MembershipOption> _membershipOptions = new List<MembershipOption>();
        /// <summary>
        /// Kept apart from the banner flags because the membership type row's upgrade button reads
        /// them directly, even when the banner shows only one of the two.
        /// </summary>
        private bool _premiumAvailable;
        private bool _coreAvailable;

        [ResourceString]
        public override string PageTitle { get; set; }

        [ResourceString]
        private readonly string _membershipGroupTitle = null;
        [ResourceString]
        private readonly string _homeGymTitle = null;
        [ResourceString]
        private readonly string _membershipTypeTitle = null;
        [ResourceString]
        private readonly string _paymentDayTitle = null;
        [ResourceString]
        private readonly string _freezeTitle = null;
        [ResourceString]
        private readonly string _frozenDescription = null;
        [ResourceString]
        private readonly string _notFrozenDescription = null;
        [ResourceString]
        private readonly string _changeHomeGymButtonText = null;
        [ResourceString]
        private readonly string _upgradeButtonText = null;
        [ResourceString]
        private readonly string _freezeButtonText = null;
        [ResourceString]
        private readonly string _unfreezeButtonText = null;
        /// <summary>
        /// Shown as a toast after a navigation that carries "memberHomeGymChanged"; when this text
        /// is empty, no toast appears.
        /// </summary>
        [ResourceString]
        private readonly string _homeGymChangedMessage = null;

        public GymMembershipPageViewModel(
            ICachedMemberClient memberClient,
            ICachedMembershipClient membershipClient,
            IFreezeMembershipService freezeMembershipService,
            IShowUpgradeService showUpgradeService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices, showUpgradeService)
        {
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _freezeMembershipService = freezeMembershipService;
            _showUpgradeService = showUpgradeService;
            // The dialog texts come from the "UnfreezeTileText" category, not from this page's
            // "GymMembershipPageText" category.
            TranslationService.ResolveProperties(_unfreezeDialogText, "UnfreezeTileText");

            UpgradeFromBannerCommand = HandledByPrismAsync(UpgradeFromBannerAsync);
            LeavingQuaveRaCommand = HandledByPrismAsync(() => OnNavigateModalRequest("LeavingQuaveRaPage"));
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
            // ShowLeavingInfo has no setter or change notification, so it keeps the switch value
            // read here for the page's whole lifetime.
            ShowLeavingInfo = FeatureSwitchProvider.Membership.Leave.ShowLeavingQuaveRaSection;
        }

        public ObservableCollection<ListItemGroup> MembershipDetailsList
        {
            get => _membershipDetailsList;
            private set
            {
                // ObservableCollection compares by reference, and each load builds a new
                // collection, so every load raises a change.
                if (Equals(_membershipDetailsList, value)) return;
                _membershipDetailsList = value;
                OnPropertyChanged(nameof(MembershipDetailsList));
            }
        }

        public bool NoDataAvailable
        {
            get => _noDataAvailable;
            private set
            {
                if (_noDataAvailable == value) return;
                _noDataAvailable = value;
                OnPropertyChanged(nameof(NoDataAvailable));
            }
        }

        public bool ShowPremiumBanner
        {
            get => _showPremiumBanner;
            private set
            {
                if (_showPremiumBanner == value) return;
                _showPremiumBanner = value;
                OnPropertyChanged(nameof(ShowPremiumBanner));
            }
        }

        public bool ShowCoreBanner
        {
            get => _showCoreBanner;
            private set
            {
                if (_showCoreBanner == value) return;
                _showCoreBanner = value;
                OnPropertyChanged(nameof(ShowCoreBanner));
            }
        }

        public bool ShowLeavingInfo { get; }

        public ICommand UpgradeFromBannerCommand { get; }

        public ICommand LeavingQuaveRaCommand { get; }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // The base runs first, then the data loads, and the toast comes only after loading has
            // finished.
            await base.OnNavigatedToAsync(parameters);

            await LoadMembershipAsync();

            // Only the presence of the key matters; its value is never read.
            if (parameters.ContainsKey("memberHomeGymChanged") && !string.IsNullOrEmpty(_homeGymChangedMessage))
            {
                DialogService.Toast(_homeGymChangedMessage);
            }
        }

        /// <summary>
        /// An account reset reloads everything through the same path as navigation.
        /// </summary>
        protected override async Task<bool> OnAccountResetAsync()
        {
            await LoadMembershipAsync();
            return true;
        }

        private async Task LoadMembershipAsync()
        {
            // IsBusy stays true across all five requests and the list building; the finally clears
            // it even when a request throws.
            IsBusy = true;
            try
            {
                var memberTask = _memberClient.GetMemberDetailsAsync();
                var membershipTask = _membershipClient.GetMembershipDetailsAsync();
                var optionsTask = _membershipClient.GetMembershipOptionsAsync();
                var premiumTask = _showUpgradeService.GetPremiumUpgradeOption();
                var coreTask = _showUpgradeService.GetStandardUpgradeOption();
                // The five requests run at the same time. If any fails, WhenAll throws once all
                // have finished, the exception leaves this method, and the page keeps its previous
                // list and flags while only IsBusy is reset.
                await Task.WhenAll(memberTask, membershipTask, optionsTask, premiumTask, coreTask);

                // Reading Result here does not block, because WhenAll has already completed every
                // task.
                var member = memberTask.Result;
                var membership = membershipTask.Result;
                _membershipOptions = optionsTask.Result ?? new List<MembershipOption>();

                // The base class loads Premium and Core in the background, so the page reads the
                // upgrade options itself before it shows them; the banner offers the better one.
                _premiumAvailable = premiumTask.Result?.IsUpgradeAvailable == true;
                _coreAvailable = coreTask.Result?.IsUpgradeAvailable == true;
                ShowPremiumBanner = _premiumAvailable;
                // Premium wins: with both available only the Premium banner shows, and with
                // Premium false and Core true ShowCoreBanner becomes true. These flags are set
                // before the member check, so a banner can show even when the details are missing.
                ShowCoreBanner = !ShowPremiumBanner && _coreAvailable;

                // If either set of details is missing, the page shows the no-data state with an
                // empty list rather than null.
                if (member == null || membership == null)
                {
                    NoDataAvailable = true;
                    MembershipDetailsList = new ObservableCollection<ListItemGroup>();
                    return;
                }

                NoDataAvailable = false;
                // There is always exactly one group; the home gym description is null when the
                // member has no home gym.
                MembershipDetailsList = new ObservableCollection<ListItemGroup>
                {
                    new ListItemGroup(await CreateMembershipItemsAsync(member.HomeGym?.Name, membership))
                    {
                        GroupTitle = _membershipGroupTitle
                    }
                };
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task<List<SimpleListItem>> CreateMembershipItemsAsync(string homeGymName, Membership membership)
        {
            // Prefers a change-primary-gym option and falls back to change-gym-access. FindOption
            // skips options without a target URL, so both lookups may give null.
            var changeGymOption = FindOption(MembershipOptionType.ChangePrimaryGym) ?? FindOption(MembershipOptionType.ChangeGymAccess);
            // The home gym command is built even when changeGymOption is null; the button is then
            // hidden, and OpenOptionAsync would do nothing. The membership type text is looked up
            // as "Membership-" plus the membership name in this page's category, so a name X gives
            // the key "Membership-X". Its upgrade button shows when either upgrade is available.
            var items = new List<SimpleListItem>
            {
                new ActionButtonListItem
                {
                    Title = _homeGymTitle,
                    Description = homeGymName,
                    ActionButtonText = _changeHomeGymButtonText,
                    ActionButtonIsVisible = FeatureSwitchProvider.Membership.ShowChangeHomeGymButton && changeGymOption != null,
                    ActionButtonCommand = HandledByPrismAsync(() => OpenOptionAsync(changeGymOption, "Your_gym_membership_change_homegym"))
                },
                new ActionButtonListItem
                {
                    Title = _membershipTypeTitle,
                    Description = TranslationService.GetTranslation($"Membership-{membership.Name}", "GymMembershipPageText"),
                    ActionButtonText = _upgradeButtonText,
                    ActionButtonIsVisible = _premiumAvailable || _coreAvailable,
                    ActionButtonCommand = HandledByPrismAsync(UpgradeFromMembershipTypeAsync)
                }
            };

            // The payment day row appears only when the day is known, printed as a plain number,
            // so 15 shows as "15".
            if (membership.PaymentDayOfMonth.HasValue)
            {
                items.Add(new TextListItem
                {
                    Title = _paymentDayTitle,
                    Description = membership.PaymentDayOfMonth.Value.ToString()
                });
            }

            // Only a Frozen status counts; missing freeze details mean not frozen.
            var isFrozen = membership.FreezeDetails?.Status == FrozenMembershipStatus.Frozen;
            var freezeOption = FindOption(MembershipOptionType.Freeze);
            // The && short-circuits, so FrozenMemberCanUnfreeze is awaited only for a frozen
            // member whose unfreeze switch is on.
            var canUnfreeze = isFrozen
                              && FeatureSwitchProvider.Membership.Unfreeze.ShowButtonOnMenuItem
                              && await _freezeMembershipService.FrozenMemberCanUnfreeze();
            // Freezing needs the switch and a Freeze option with a target URL.
            var canFreeze = !isFrozen && FeatureSwitchProvider.Membership.Freeze.ShowButtonOnMenuItem && freezeOption != null;

            // Text, description and command follow isFrozen alone, while visibility adds the other
            // checks. So a frozen member whose unfreeze check fails gets the Unfreeze text with
            // the button hidden.
            items.Add(new ActionButtonListItem
            {
                Title = _freezeTitle,
                Description = isFrozen ? _frozenDescription : _notFrozenDescription,
                ActionButtonText = isFrozen ? _unfreezeButtonText : _freezeButtonText,
                ActionButtonIsVisible = canUnfreeze || canFreeze,
                ActionButtonCommand = isFrozen
                    ? HandledByPrismAsync(UnfreezeAsync)
                    : HandledByPrismAsync(() => OpenOptionAsync(freezeOption, "Your_gym_membership_freeze"))
            });

            // The freeze row is always added last and the list always has at least three rows, so
            // Last() is the freeze row and marks the end of the group.
            items.Last().IsLastGroupItem = true;
            return items;
        }

        /// <summary>
        /// When several options share a type, the first one with a URL wins; options with a null or
        /// empty TargetUrl count as absent.
        /// </summary>
        private MembershipOption FindOption(MembershipOptionType type)
            => _membershipOptions.FirstOrDefault(o => o.Option == type && !string.IsNullOrEmpty(o.TargetUrl));

        /// <summary>
        /// A null option turns the tap into a completed task with no navigation.
        /// </summary>
        private Task OpenOptionAsync(MembershipOption option, string utmCampaign)
        {
            if (option == null)
            {
                return Task.CompletedTask;
            }

            // The campaign name travels as the "utmCampaign" navigation parameter.
            return OnNavigateModalRequest(option.TargetUrl, new NavigationParameters { { "utmCampaign", utmCampaign } });
        }

        /// <summary>
        /// Follows the banner on screen: Premium when its banner is visible, otherwise Core.
        /// </summary>
        private Task UpgradeFromBannerAsync()
        {
            return ShowPremiumBanner
                ? UpgradeToPremiumAsync("Your_gym_membership_banner_premium_membership_summarypage")
                : UpgradeToCoreAsync("Your_gym_membership_banner_core_membership_summarypage");
        }

        /// <summary>
        /// Uses _premiumAvailable instead of the banner flag but prefers Premium in the same way;
        /// Core is chosen whenever Premium is not available.
        /// </summary>
        private Task UpgradeFromMembershipTypeAsync()
        {
            return _premiumAvailable
                ? UpgradeToPremiumAsync("Your_gym_membership_change_premium_membership_summarypage")
                : UpgradeToCoreAsync("Your_gym_membership_change_core_membership_summarypage");
        }

        /// <summary>
        /// The freeze options fetched first are passed with the dialog texts to the unfreeze call.
        /// The page then reloads, unless an earlier step throws, so the freeze row shows the new
        /// state.
        /// </summary>
        private async Task UnfreezeAsync()
        {
            var frozenOptions = await _freezeMembershipService.GetFreezeOptions();
            await _freezeMembershipService.UnfreezeMembership(frozenOptions, _unfreezeDialogText);
            await LoadMembershipAsync();
        }
    }
}
