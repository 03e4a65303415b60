/*
 * Works out the member's freeze and unfreeze state from the cached membership client and runs the
 * unfreeze flow with dialogs. GetFreezeOptions merges the options list and membership details into
 * FrozenOptions, including a computed next billing date, and the two Frozen predicates read it.
 * UnfreezeMembership either confirms with the user, requests an unfreeze and polls until the
 * Unfreeze option disappears, or shows why unfreezing is not allowed. Each polling round resets
 * the account caches, and events report when the request starts and finishes and when details were
 * reset.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.Api.Contracts.V2;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Services.Membership
{
    public class FreezeMembershipService : IFreezeMembershipService
    {
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICachesResetService _cachesResetService;
        private readonly IDelayService _delayService;
        private readonly IDateProvider _dateProvider;
        private readonly IFreezeDialogHelper _freezeDialogHelper;
        /// <summary>
        /// Upper bound on polling rounds. With the 1000 ms delay between rounds this waits about 20
        /// seconds plus call time before giving up.
        /// </summary>
        private readonly int _confirmUnfreezeMaxPollingCount = 20;

        public FreezeMembershipService(
            ICachedMembershipClient membershipClient,
            IEventAggregator eventAggregator,
            ICachesResetService cachesResetService,
            IDelayService delayService,
            IDateProvider dateProvider,
            IFreezeDialogHelper freezeDialogHelper)
        {
            _membershipClient = membershipClient;
            _eventAggregator = eventAggregator;
            _cachesResetService = cachesResetService;
            _delayService = delayService;
            _dateProvider = dateProvider;
            _freezeDialogHelper = freezeDialogHelper;
        }

        public async Task<bool> FrozenMemberCanUnfreeze()
        {
            var options = await GetFreezeOptions();
            return options.MemberCanUnfreeze && options.FrozenStatus == FrozenMembershipStatus.Frozen;
        }

        public async Task<bool> FrozenMemberCannotUnfreeze()
        {
            var options = await GetFreezeOptions();
            return options.FrozenStatus == FrozenMembershipStatus.Frozen && !options.MemberCanUnfreeze;
        }

        public async Task<FrozenOptions> GetFreezeOptions()
        {
            var membershipOptions = await _membershipClient.GetMembershipOptionsAsync();
            var membership = await _membershipClient.GetMembershipDetailsAsync();
            // Having a Freeze option means the member can freeze. Having an Unfreeze option means
            // the member can unfreeze.
            var freezeOption = membershipOptions.FirstOrDefault(o => o.Option == MembershipOptionType.Freeze);

            // Missing FreezeDetails gives NotFrozen and null dates. Unfreeze opens one month after
            // FrozenFrom, and NodaTime's PlusMonths clamps to month end, so Jan 31 becomes Feb 28
            // or 29.
            return new FrozenOptions
            {
                MemberCanFreeze = freezeOption != null,
                FreezeUrl = freezeOption?.TargetUrl,
                FrozenStatus = membership.FreezeDetails?.Status ?? FrozenMembershipStatus.NotFrozen,
                FrozenFrom = membership.FreezeDetails?.FrozenFrom,
                FrozenUntil = membership.FreezeDetails?.FrozenTo,
                MemberCanUnfreeze = membershipOptions.Any(o => o.Option == MembershipOptionType.Unfreeze),
                UnfreezeAvailableFrom = membership.FreezeDetails?.FrozenFrom.PlusMonths(1),
                NextBillingDate = GetNextBillingDate(membership.PaymentDayOfMonth)
            };
        }

        public async Task UnfreezeMembership(FrozenOptions options, UnfreezeMembershipDialogText unfreezeDialogText)
        {
            if (options.MemberCanUnfreeze)
            {
                if (await ConfirmUnfreezeAsync(options, unfreezeDialogText))
                {
                    // False means polling never saw the Unfreeze option disappear, and the user is
                    // told the unfreeze is unconfirmed. Exceptions from the client are not caught
                    // here.
                    if (!await UnfreezeMembershipAsync())
                    {
                        await _freezeDialogHelper.UnfreezeUnconfirmedMessageAsync(unfreezeDialogText);
                    }
                }
            }
            else
            {
                // When the member cannot unfreeze: past the one-month mark, a generic message
                // appears. Before it while Frozen, a "too soon" message appears. Any other state
                // shows no dialog.
                var today = LocalDate.FromDateTime(_dateProvider.GetCurrentBusinessDay());

                if (options.UnfreezeAvailableFrom.HasValue && today >= options.UnfreezeAvailableFrom.Value)
                {
                    await _freezeDialogHelper.GenericCannotUnfreezeMessageAsync(unfreezeDialogText);
                }
                else if (options.FrozenStatus == FrozenMembershipStatus.Frozen)
                {
                    await _freezeDialogHelper.CannotUnfreezeTooSoonMessageAsync(unfreezeDialogText);
                }
            }
        }

        private async Task<bool> UnfreezeMembershipAsync()
        {
            // Starting is published before the try block. The finally block publishes Finished
            // even if the client throws, and the reset event only on success.
            _eventAggregator.GetEvent<UnfreezeApiRequestStatusEvent>().Publish(UnfreezeApiRequestStatus.Starting);
            var succeeded = false;

            try
            {
                await _membershipClient.UnfreezeMembershipAsync();

                for (var i = 1; i <= _confirmUnfreezeMaxPollingCount; i++)
                {
                    // Account caches are reset before each read from the cached client, so every
                    // round can see a changed options list.
                    await _cachesResetService.ResetMemberAccountDetailsCachesAsync(false);
                    var membershipOptions = await _membershipClient.GetMembershipOptionsAsync();

                    // Success means no Unfreeze option remains, and an empty list counts as
                    // success.
                    if (membershipOptions.All(o => o.Option != MembershipOptionType.Unfreeze))
                    {
                        succeeded = true;
                        break;
                    }

                    // Runs after every unsuccessful round, including the last, before the loop
                    // ends.
                    await _delayService.Delay(1000);
                }
            }
            finally
            {
                _eventAggregator.GetEvent<UnfreezeApiRequestStatusEvent>().Publish(UnfreezeApiRequestStatus.Finished);

                if (succeeded)
                {
                    _eventAggregator.GetEvent<MemberAccountDetailsResetEvent>().Publish();
                }
            }

            return succeeded;
        }

        private async Task<bool> ConfirmUnfreezeAsync(FrozenOptions options, UnfreezeMembershipDialogText unfreezeDialogText)
        {
            // A pending freeze gets the cancel-pending dialog whether or not a billing date is
            // known.
            if (options.FrozenStatus == FrozenMembershipStatus.Pending)
            {
                return await _freezeDialogHelper.ConfirmCancelPendingFreezeAsync(unfreezeDialogText);
            }

            if (options.NextBillingDate.HasValue)
            {
                return await _freezeDialogHelper.ConfirmCancelFreezeAsync(options.NextBillingDate.Value, unfreezeDialogText);
            }

            return await _freezeDialogHelper.ConfirmCancelFreezeWithoutBillingDateAsync(unfreezeDialogText);
        }

        /// <summary>
        /// Null when there is no payment day. Example: Jan 20 with payday 15 goes to Feb 20, then
        /// back 5 days to Feb 15. Payday equal to today, Jan 15, gives Feb 15.
        /// </summary>
        private LocalDate? GetNextBillingDate(int? paymentDayOfMonth)
        {
            if (!paymentDayOfMonth.HasValue)
            {
                return null;
            }

            LocalDate nextBillingDate;
            var today = LocalDate.FromDateTime(_dateProvider.GetCurrentBusinessDay());

            // Payday still ahead this month. Example: Feb 10, payday 31, non-leap year: plus 21
            // days is Mar 3.
            if (today.Day < paymentDayOfMonth.Value)
            {
                nextBillingDate = today.PlusDays(paymentDayOfMonth.Value - today.Day);

                // Overshooting into the next month means the payday is past this month's length,
                // so it clamps to the last day, Feb 28 in that example.
                if (nextBillingDate.Month != today.Month)
                {
                    nextBillingDate = new LocalDate(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month));
                }
            }
            else
            {
                // On or past the payday, so the next date falls in the next month.
                nextBillingDate = today.PlusMonths(1);

                // If PlusMonths landed on a month end, including a clamped one like Jan 31 to Feb
                // 28, that date is kept. Otherwise it moves back by the gap between today and the
                // payday.
                if (nextBillingDate.Day != DateTime.DaysInMonth(nextBillingDate.Year, nextBillingDate.Month))
                {
                    nextBillingDate = nextBillingDate - Period.FromDays(today.Day - paymentDayOfMonth.Value);
                }
            }

            return nextBillingDate;
        }
    }
}
