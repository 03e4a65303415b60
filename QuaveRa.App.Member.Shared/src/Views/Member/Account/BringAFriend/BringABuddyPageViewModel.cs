/*
 * Builds the items for a page where a member manages one visiting buddy. On navigation, on account
 * reset and whenever a BuddyUpdatedEvent is published, it asks the buddy service whether the
 * member may invite or remove a buddy. When either is allowed, it also loads the current buddy and
 * allowance, then rebuilds BringABuddyItemsList from those values. The two flags select one of
 * three states (upgrade, invite or remove), and that state chooses the row text, button label and
 * command together. Each command sets IsBusy while it runs, and the three action commands are
 * disabled while IsBusy is true.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Services.Buddies;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Text;
using Prism.Commands;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.BringAFriend
{
    /// <summary>
    /// The category matches the one the constructor passes to ResolveProperties for
    /// _buddyServiceText, so both draw on the same resource group.
    /// </summary>
    [ResourceClass(Category = "BringABuddyPageText")]
    public class BringABuddyPageViewModel : ShowUpgradeViewModelBase
    {
        private readonly IBuddyService _buddyService;

        /// <summary>
        /// Description under the current-buddy title; only GetCurrentBuddyStatusAsync assigns it.
        /// </summary>
        private string _currentBuddyText;

        /// <summary>
        /// Recomputed only when the member can invite or remove, which is also the only case in
        /// which CreateBuddyListItems shows it.
        /// </summary>
        private string _buddyAllowanceText;

        /// <summary>
        /// Filled in the constructor and handed to the buddy service for formatting the buddy name
        /// and for sending invites.
        /// </summary>
        private readonly BuddyServiceText _buddyServiceText = new BuddyServiceText();

        #region Resource Strings

        [ResourceString]
        private readonly string _upgradeForBringABuddy;

        [ResourceString]
        private readonly string _noBuddySet;

        [ResourceString]
        private readonly string _buddyVisitAllowanceNoneLeftMessage;

        [ResourceString]
        private readonly string _buddyVisitAllowanceMessage;

        [ResourceString]
        private readonly string _buddyVisitAllowanceUnlimited;

        [ResourceString]
        private readonly string _buddyVisitAllowanceMonth;

        [ResourceString]
        private readonly string _buddyVisitAllowanceDay;

        [ResourceString]
        private readonly string _buddyExplanation;

        [ResourceString]
        private readonly string _currentGymBuddyTitle;

        [ResourceString]
        private readonly string _buddyVisitAllowance;

        [ResourceString]
        private readonly string _buddyUpgrade;

        [ResourceString]
        private readonly string _buddyInvite;

        [ResourceString]
        private readonly string _buddyRemove;

        [ResourceString]
        private readonly string _removeBuddyDialogTitle;

        [ResourceString]
        private readonly string _removeBuddyDialogMessageFormat;

        [ResourceString]
        private readonly string _removeBuddyDialogCancel;

        #endregion

        #region Properties

        /// <summary>
        /// Resolved from resources in upper case.
        /// </summary>
        [ResourceString(Upper = true)]
        public override string PageTitle { get; set; }

        private Buddy CurrentBuddy { get; set; }

        private bool MemberCanInviteBuddy { get; set; }

        private BuddyAllowanceResponse MemberBuddyAllowance { get; set; }

        private bool MemberCanRemoveBuddy { get; set; }

        public DelegateCommand InviteBuddyCommand { get; private set; }

        public DelegateCommand RemoveBuddyCommand { get; private set; }

        public DelegateCommand UpgradeToPremiumCommand { get; private set; }

        public List<SimpleListItem> BringABuddyItemsList { get; set; }

        #endregion

        #region Construct

        public BringABuddyPageViewModel(IViewModelBaseServices viewModelBaseServices, IShowUpgradeService showUpgradeService, IBuddyService buddyService)
            : base(viewModelBaseServices, showUpgradeService)
        {
            _buddyService = buddyService;
            // This has to run before any handler passes _buddyServiceText to the service;
            // otherwise the service gets unresolved text.
            TranslationService.ResolveProperties(_buddyServiceText, "BringABuddyPageText");

            // ObservesProperty re-evaluates the command's CanExecute whenever IsBusy changes, so
            // buttons grey out during any busy operation.
            InviteBuddyCommand = HandledByPrismAsync(HandleInviteBuddyAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
            RemoveBuddyCommand = HandledByPrismAsync(HandleRemoveBuddyAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
            UpgradeToPremiumCommand = HandledByPrismAsync(HandleUpgradeToPremiumAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button runs the same command as the on-screen back action.
            OnHardwareBackButton = BackCommand;

            // HandleRemoveBuddyAsync publishes this event after a removal, so the page reloads its
            // own state through this subscription.
            SubscribeToEvent<BuddyUpdatedEvent>(InternalRefreshAsync);
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // The flag disables the three action commands while the first load runs.
            IsBusy = true;
            await InternalRefreshAsync();
            IsBusy = false;
        }

        #endregion

        #region Overrides of NavigationViewModelBase

        protected override Task<bool> OnAccountResetAsync() => InternalRefreshAsync();

        #endregion

        #region Methods

        /// <summary>
        /// Always returns true so it matches the Task&lt;bool&gt; shape used by OnAccountResetAsync
        /// and the event subscription.
        /// </summary>
        private async Task<bool> InternalRefreshAsync()
        {
            await GetCurrentBuddyStatusAsync();
            CreateBuddyListItems();

            return true;
        }

        /// <summary>
        /// Sets the two flags first. CurrentBuddy and MemberBuddyAllowance are fetched only when at
        /// least one flag is true, so in the upgrade state they keep whatever earlier values they
        /// had.
        /// </summary>
        private async Task GetCurrentBuddyStatusAsync()
        {
            MemberCanInviteBuddy = await _buddyService.CanMemberInviteBuddy();
            MemberCanRemoveBuddy = await _buddyService.CanMemberRemoveBuddy();

            if (!MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                _currentBuddyText = _upgradeForBringABuddy;
            else
            {
                CurrentBuddy = await _buddyService.GetCurrentBuddy();
                MemberBuddyAllowance = await _buddyService.GetMemberBuddyAllowanceAsync();

                // Invite-only means no buddy is set yet. Remove-only means a buddy exists, so that
                // buddy's formatted name is shown.
                if (MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                    _currentBuddyText = _noBuddySet;
                else if (!MemberCanInviteBuddy && MemberCanRemoveBuddy)
                    _currentBuddyText = _buddyService.FormatCurrentBuddyName(CurrentBuddy, _buddyServiceText);

                // Runs after CurrentBuddy and MemberBuddyAllowance are loaded, because
                // GetBuddyAllowanceText reads both.
                _buddyAllowanceText = GetBuddyAllowanceText();
            }
        }

        private string TranslateBuddyAllowanceUnit(string unit)
        {
            // Null, empty or whitespace units yield an empty string rather than a label.
            if (string.IsNullOrWhiteSpace(unit))
                return string.Empty;

            // Lower-casing makes the match case-insensitive. For example, "Month" maps to the
            // month label, while any unit other than month or day yields an empty string.
            switch (unit.ToLower())
            {
                case "month":
                    return _buddyVisitAllowanceMonth;
                case "day":
                    return _buddyVisitAllowanceDay;
            }

            return string.Empty;
        }

        private string GetBuddyAllowanceText()
        {
            // With no buddy id, the full restriction count is used; otherwise the buddy's own
            // remaining visits are used. For example, Count 4 with no buddy gives 4, and a buddy
            // with RemainingVisits 1 gives 1.
            var remaining = string.IsNullOrWhiteSpace(CurrentBuddy?.Id)
                ? MemberBuddyAllowance.FrequencyRestriction.Count
                : CurrentBuddy.RemainingVisits;
            var translatedUnit = TranslateBuddyAllowanceUnit(MemberBuddyAllowance?.FrequencyRestriction?.Unit.ToString() ?? string.Empty);

            // The unlimited check takes precedence over the remaining count, which is ignored in
            // that case.
            if (_buddyService.IsUnlimitedBuddyAllowance(MemberBuddyAllowance?.FrequencyRestriction))
                return string.Format(_buddyVisitAllowanceUnlimited);

            // Format arguments are {0} the remaining value (0 here), {1} the lower-cased unit
            // label and {2} the full restriction count.
            if (remaining == 0)
                return string.Format(_buddyVisitAllowanceNoneLeftMessage, remaining, translatedUnit.ToLower(), MemberBuddyAllowance?.FrequencyRestriction?.Count);

            // For example, 2 remaining with unit "Month" formats the message with 2 and the
            // lower-cased month label.
            return string.Format(_buddyVisitAllowanceMessage, remaining, translatedUnit.ToLower());
        }

        /// <summary>
        /// Two rows are always present; the allowance row is appended only when invite or remove is
        /// allowed. The list reference is replaced as a whole rather than mutated.
        /// </summary>
        private void CreateBuddyListItems()
        {
            var list = new List<SimpleListItem>
            {
                new TextListItem
                {
                    Title = _buddyExplanation
                },
                new ActionButtonListItem
                {
                    AutomationId = AutomationIdProvider.BringABuddy,
                    Title = _currentGymBuddyTitle,
                    Description = _currentBuddyText,
                    ActionButtonText = GetBuddyButtonText(),
                    ActionButtonCommand = GetBuddyCommand()
                }
            };

            if (MemberCanInviteBuddy || MemberCanRemoveBuddy)
            {
                list.Add(new TextListItem
                {
                    Title = _buddyVisitAllowance,
                    Description = _buddyAllowanceText
                });
            }

            BringABuddyItemsList = list;
        }

        /// <summary>
        /// Uses the same flag branches as GetBuddyCommand, so the label and the bound command
        /// always agree; any case not covered above falls through to remove.
        /// </summary>
        private string GetBuddyButtonText()
        {
            if (!MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                return _buddyUpgrade;

            if (MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                return _buddyInvite;

            return _buddyRemove;
        }

        /// <summary>
        /// Keep these branches in step with GetBuddyButtonText and GetCurrentBuddyStatusAsync.
        /// </summary>
        private DelegateCommand GetBuddyCommand()
        {
            if (!MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                return UpgradeToPremiumCommand;

            if (MemberCanInviteBuddy && !MemberCanRemoveBuddy)
                return InviteBuddyCommand;

            return RemoveBuddyCommand;
        }

        private async Task HandleInviteBuddyAsync()
        {
            try
            {
                IsBusy = true;

                await _buddyService.Invite("BringABuddyPage", _buddyServiceText);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task HandleRemoveBuddyAsync()
        {
            try
            {
                IsBusy = true;

                // The name is formatted before the dialog opens because the confirmation message
                // embeds it.
                var currentBuddyName = _buddyService.FormatCurrentBuddyName(CurrentBuddy, _buddyServiceText);

                // IsBusy stays true for the whole time the dialog is open. The removal and the
                // event publish run only inside the confirm callback; the publish in turn triggers
                // InternalRefreshAsync.
                await PopupDialogService.ConfirmAsync(
                    _removeBuddyDialogTitle,
                    string.Format(_removeBuddyDialogMessageFormat, currentBuddyName),
                    _buddyRemove,
                    async () =>
                    {
                        await _buddyService.Remove(CurrentBuddy.Id);
                        EventAggregator.GetEvent<BuddyUpdatedEvent>().Publish();
                    },
                    _removeBuddyDialogCancel);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task HandleUpgradeToPremiumAsync()
        {
            try
            {
                IsBusy = true;

                // Delegates to the base class upgrade flow with a fixed key string.
                await UpgradeToPremiumAsync("bring_a_buddy_page_upgrade_cta");
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion
    }
}
