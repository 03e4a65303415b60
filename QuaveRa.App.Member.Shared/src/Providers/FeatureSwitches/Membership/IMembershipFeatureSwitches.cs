/*
 * Membership switches form a tree: the root holds five booleans and seven nested groups (Freeze,
 * Join, Block, Leave, Rejoin, Unfreeze, Upgrade), and Upgrade in turn nests Standard and Premium.
 * Every node extends IGroupedFeatureSwitches, so each group shares that base contract. Callers
 * reach a leaf by walking the properties, for example Membership.Upgrade.Premium.ShowBanner. The
 * three upgrade-level interfaces each also expose IsAnySwitchEnabled as a single read-only summary
 * value.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Membership
{
    public interface IMembershipFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowChangeHomeGymButton { get; }
        bool ShowEditContactDetailsButton { get; }
        bool ShowGymMembershipMenuItem { get; }
        bool ShowMultiGymAccessMenuItem { get; }
        bool ShowRestartDirectDebitTile { get; }

        /// <summary>
        /// Seven sub-groups, each a separate interface declared in this file, so adding a group
        /// means adding both the interface and a property here.
        /// </summary>
        IMembershipFreezeFeatureSwitches Freeze { get; }
        IMembershipJoinFeatureSwitches Join { get; }
        IMembershipBlockFeatureSwitches Block { get; }
        IMembershipLeaveFeatureSwitches Leave { get; }
        IMembershipRejoinFeatureSwitches Rejoin { get; }
        IMembershipUnfreezeFeatureSwitches Unfreeze { get; }
        IMembershipUpgradeFeatureSwitches Upgrade { get; }
    }

    public interface IMembershipBlockFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableWebJourneyForDebtPayments { get; }
    }

    public interface IMembershipFreezeFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowButtonOnMenuItem { get; }
    }

    public interface IMembershipJoinFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableJoinOnClassPage { get; }
        bool ShowDayPassTile { get; }
        bool ShowWelcomeTile { get; }
    }

    public interface IMembershipLeaveFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowLeavingQuaveRaSection { get; }
        bool ShowStopMembershipButton { get; }
    }

    public interface IMembershipRejoinFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowTile { get; }
        bool ShowWelcomeTile { get; }
    }

    public interface IMembershipUnfreezeFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowButtonOnMenuItem { get; }
        bool ShowTile { get; }
    }

    public interface IMembershipUpgradeFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnableUpgradeOnClassPage { get; }
        bool ShowButtonOnMenuItem { get; }
        bool ShowThankYouPageOnCompletion { get; }

        IMembershipUpgradeStandardFeatureSwitches Standard { get; }
        IMembershipUpgradePremiumFeatureSwitches Premium { get; }

        /// <summary>
        /// Upgrade's own summary flag; the interface does not define how it relates to Standard and
        /// Premium, so check the implementation before relying on it.
        /// </summary>
        bool IsAnySwitchEnabled { get; }
    }

    public interface IMembershipUpgradePremiumFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowBanner { get; }
        bool ShowBenefits { get; }
        bool ShowTile { get; }

        bool IsAnySwitchEnabled { get; }
    }

    public interface IMembershipUpgradeStandardFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowBanner { get; }
        bool ShowTile { get; }

        bool IsAnySwitchEnabled { get; }
    }
}
