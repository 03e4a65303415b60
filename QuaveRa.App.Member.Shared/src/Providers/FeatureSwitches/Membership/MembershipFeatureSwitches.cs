/*
 * Builds the membership switches as a tree. The top-level "Membership" group resolves its own five
 * switches and then asks each of its seven sub-groups to populate, passing "Membership" as their
 * parent. Each sub-group extends the path it receives with its own Parent before checking and
 * resolving, and Upgrade does the same again for its Premium and Standard children. Clearing walks
 * the same tree: each composite clears its own values first and then each child. The sub-groups
 * are injected, so the top-level group only coordinates them and does not create them.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Membership
{
    /// <summary>
    /// A membership sub-group with a single switch. Its keys sit under whatever path the caller
    /// passes in, extended with "Block".
    /// </summary>
    public sealed class MembershipBlockFeatureSwitches
        : FeatureSwitchBase,
          IMembershipBlockFeatureSwitches
    {

        #region Constructors

        public MembershipBlockFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // When called from MembershipFeatureSwitches, parents holds "Membership", so the
            // combined path covers both "Membership" and "Block".
            parents = AddSubFeatureToParentArray(Parent, parents);

            // The gate uses the combined path, so Block can be disabled on its own while
            // Membership stays enabled.
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(EnableWebJourneyForDebtPayments));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// A change to this value changes every key under this sub-group, because it becomes part
        /// of the path.
        /// </summary>
        protected override string Parent { get; } = "Block";

        public bool EnableWebJourneyForDebtPayments 
        { 
            get => GetSwitchValue(); 
        }

        #endregion
    }

    /// <summary>
    /// Top-level membership group. It owns five switches of its own and holds references to seven
    /// sub-groups, which it populates and clears as part of its own calls.
    /// </summary>
    public sealed class MembershipFeatureSwitches
        : FeatureSwitchBase,
          IMembershipFeatureSwitches
    {

        #region Constructors

        /// <summary>
        /// All sub-groups arrive through the constructor. None is checked for null here, so a null
        /// sub-group fails only later, at populate or clear.
        /// </summary>
        public MembershipFeatureSwitches(IMembershipFreezeFeatureSwitches freeze,
                                         IMembershipJoinFeatureSwitches join,
                                         IMembershipLeaveFeatureSwitches leave,
                                         IMembershipRejoinFeatureSwitches rejoin,
                                         IMembershipUnfreezeFeatureSwitches unfreeze,
                                         IMembershipUpgradeFeatureSwitches upgrade,
                                         IMembershipBlockFeatureSwitches block,
                                         IDynamicConfigService dynamicConfigService,
                                         IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            // The assignment order differs from the parameter order and has no effect. Each
            // property is set exactly once here and is read-only afterwards.
            Freeze = freeze;
            Unfreeze = unfreeze;
            Join = join;
            Leave = leave;
            Rejoin = rejoin;
            Upgrade = upgrade;
            Block = block;
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The parents argument is ignored, so this group always sits at the root of its path.
            // If this check fails, neither the own switches nor any sub-group is populated by this
            // call.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // Own switches are resolved before the sub-groups, each awaited in turn.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowChangeHomeGymButton));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowEditContactDetailsButton));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowGymMembershipMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMultiGymAccessMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowRestartDirectDebitTile));

                // The child interfaces do not expose the async populate, so each child is cast to
                // IGroupedFeatureSwitches. An injected object that does not implement it throws
                // InvalidCastException here.
                await ((IGroupedFeatureSwitches)Freeze).PopulateFeatureSwitchValuesAsync(Parent);
                await ((IGroupedFeatureSwitches)Join).PopulateFeatureSwitchValuesAsync(Parent);
                await ((IGroupedFeatureSwitches)Leave).PopulateFeatureSwitchValuesAsync(Parent);
                await ((IGroupedFeatureSwitches)Rejoin).PopulateFeatureSwitchValuesAsync(Parent);
                await ((IGroupedFeatureSwitches)Unfreeze).PopulateFeatureSwitchValuesAsync(Parent);
                await ((IGroupedFeatureSwitches)Upgrade).PopulateFeatureSwitchValuesAsync(Parent);
                // Block is populated last. Because each await finishes before the next starts, an
                // exception in one child stops the children after it from being populated.
                await ((IGroupedFeatureSwitches)Block).PopulateFeatureSwitchValuesAsync(Parent);
            }
        }

        /// <summary>
        /// Clears this group and its whole subtree, so nothing resolved under "Membership" is left
        /// in memory.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            // The base clears this group's own values first. The children are then cleared through
            // their interfaces directly, and no cast is needed because
            // ClearInMemoryFeatureSwitches is callable on them.
            base.ClearInMemoryFeatureSwitches();

            // Upgrade's own override then clears Premium and Standard, so the whole tree is
            // reached from here.
            Freeze.ClearInMemoryFeatureSwitches();
            Join.ClearInMemoryFeatureSwitches();
            Leave.ClearInMemoryFeatureSwitches();
            Rejoin.ClearInMemoryFeatureSwitches();
            Unfreeze.ClearInMemoryFeatureSwitches();
            Upgrade.ClearInMemoryFeatureSwitches();
            Block.ClearInMemoryFeatureSwitches();
        }

        #endregion

        #region Properties

        /// <summary>
        /// This is passed to every child as its parent, so renaming it moves all nested keys too.
        /// </summary>
        protected override string Parent { get; } = "Membership";

        public bool ShowChangeHomeGymButton
        {
            get => GetSwitchValue();
        }

        public bool ShowEditContactDetailsButton
        {
            get => GetSwitchValue();
        }

        public bool ShowGymMembershipMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowMultiGymAccessMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowRestartDirectDebitTile
        {
            get => GetSwitchValue();
        }

        /// <summary>
        /// Read-only sub-group accessors that let callers reach nested switches, for example
        /// Upgrade.Premium.ShowTile.
        /// </summary>
        public IMembershipFreezeFeatureSwitches Freeze { get; }
        public IMembershipJoinFeatureSwitches Join { get; }
        public IMembershipLeaveFeatureSwitches Leave { get; }
        public IMembershipRejoinFeatureSwitches Rejoin { get; }
        public IMembershipUnfreezeFeatureSwitches Unfreeze { get; }
        public IMembershipUpgradeFeatureSwitches Upgrade { get; }
        public IMembershipBlockFeatureSwitches Block { get; }

        #endregion
    }

    /// <summary>
    /// Freeze sub-group with one switch, resolved under the caller's path extended with "Freeze".
    /// </summary>
    public sealed class MembershipFreezeFeatureSwitches
        : FeatureSwitchBase,
          IMembershipFreezeFeatureSwitches
    {

        #region Constructors

        public MembershipFreezeFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // From Membership, parents becomes the combination of "Freeze" and "Membership".
            parents = AddSubFeatureToParentArray(Parent, parents);

            // If this check fails, ShowButtonOnMenuItem is not resolved even though Membership was
            // enabled.
            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowButtonOnMenuItem));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Freeze";

        public bool ShowButtonOnMenuItem
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Join sub-group with three switches, all gated by one check on the combined path.
    /// </summary>
    public sealed class MembershipJoinFeatureSwitches
        : FeatureSwitchBase,
          IMembershipJoinFeatureSwitches
    {

        #region Constructors

        public MembershipJoinFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The combined path is reused for the check and for all three resolves.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // nameof keys match the properties below, so a renamed property keeps its key in
                // step.
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(EnableJoinOnClassPage));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowDayPassTile));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowWelcomeTile));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Join";

        public bool EnableJoinOnClassPage
        {
            get => GetSwitchValue();
        }

        public bool ShowDayPassTile
        {
            get => GetSwitchValue();
        }

        public bool ShowWelcomeTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Leave sub-group with two switches under the caller's path extended with "Leave".
    /// </summary>
    public sealed class MembershipLeaveFeatureSwitches
        : FeatureSwitchBase,
          IMembershipLeaveFeatureSwitches
    {

        #region Constructors

        public MembershipLeaveFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Reassigning parents means every call below sees the path with "Leave" added, not the
            // caller's original array.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowLeavingQuaveRaSection));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowStopMembershipButton));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Leave";

        public bool ShowLeavingQuaveRaSection
        {
            get => GetSwitchValue();
        }

        public bool ShowStopMembershipButton
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Rejoin sub-group with two switches, resolved only when its combined path is enabled.
    /// </summary>
    public sealed class MembershipRejoinFeatureSwitches
        : FeatureSwitchBase,
          IMembershipRejoinFeatureSwitches
    {

        #region Constructors

        public MembershipRejoinFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // When called with "Membership", this path combines "Membership" and "Rejoin".
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowWelcomeTile));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Rejoin";

        public bool ShowTile
        {
            get => GetSwitchValue();
        }

        public bool ShowWelcomeTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Unfreeze sub-group with two switches. Its ShowButtonOnMenuItem is a separate key from
    /// Freeze's property of the same name, because the two live under different paths.
    /// </summary>
    public sealed class MembershipUnfreezeFeatureSwitches
        : FeatureSwitchBase,
          IMembershipUnfreezeFeatureSwitches
    {

        #region Constructors

        public MembershipUnfreezeFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The sub-group name in the path is what keeps the same-named switches of Freeze and
            // Unfreeze apart.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                // The resolve order here differs from the property order below, which does not
                // matter because each key comes from nameof.
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowButtonOnMenuItem));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Unfreeze";

        public bool ShowButtonOnMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Middle level of the tree. It resolves three switches under its combined path and then
    /// populates Premium and Standard beneath it.
    /// </summary>
    public sealed class MembershipUpgradeFeatureSwitches
        : FeatureSwitchBase,
          IMembershipUpgradeFeatureSwitches
    {

        #region Constructors

        /// <summary>
        /// Premium and Standard are injected here, just as Membership's sub-groups are injected
        /// into it.
        /// </summary>
        public MembershipUpgradeFeatureSwitches(IMembershipUpgradePremiumFeatureSwitches premium,
                                           IMembershipUpgradeStandardFeatureSwitches standard,
                                           IDynamicConfigService dynamicConfigService,
                                           IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            Premium = premium;
            Standard = standard;
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // From Membership, parents becomes the combination of "Upgrade" and "Membership", and
            // that combined array is what the children receive.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(EnableUpgradeOnClassPage));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowButtonOnMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowThankYouPageOnCompletion));

                // The children get the extended parents, not Parent alone, so their paths carry
                // "Membership", "Upgrade" and their own name. Both children are skipped when
                // Upgrade's check fails.
                await ((IGroupedFeatureSwitches)Premium).PopulateFeatureSwitchValuesAsync(parents);
                await ((IGroupedFeatureSwitches)Standard).PopulateFeatureSwitchValuesAsync(parents);
            }
        }

        /// <summary>
        /// This is called from Membership's clear, which is how Premium and Standard are reached.
        /// Upgrade's own values are cleared first.
        /// </summary>
        public override void ClearInMemoryFeatureSwitches()
        {
            base.ClearInMemoryFeatureSwitches();

            Premium.ClearInMemoryFeatureSwitches();
            Standard.ClearInMemoryFeatureSwitches();
        }

        #endregion

        #region Properties

        /// <summary>
        /// This sits between "Membership" and the child names in every nested key.
        /// </summary>
        protected override string Parent { get; } = "Upgrade";

        public bool EnableUpgradeOnClassPage
        {
            get => GetSwitchValue();
        }

        public bool ShowButtonOnMenuItem
        {
            get => GetSwitchValue();
        }

        public bool ShowThankYouPageOnCompletion
        {
            get => GetSwitchValue();
        }

        /// <summary>
        /// Read-only child groups, each set once in the constructor.
        /// </summary>
        public IMembershipUpgradePremiumFeatureSwitches Premium { get; }
        public IMembershipUpgradeStandardFeatureSwitches Standard { get; }

        #endregion
    }

    /// <summary>
    /// Leaf group under Upgrade with three switches.
    /// </summary>
    public sealed class MembershipUpgradePremiumFeatureSwitches
        : FeatureSwitchBase,
          IMembershipUpgradePremiumFeatureSwitches
    {

        #region Constructors

        public MembershipUpgradePremiumFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // With the chain passed down from Membership, this path combines "Premium" with
            // "Upgrade" and "Membership".
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowBanner));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowBenefits));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Premium";

        public bool ShowBanner
        {
            get => GetSwitchValue();
        }

        public bool ShowBenefits
        {
            get => GetSwitchValue();
        }

        public bool ShowTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }

    /// <summary>
    /// Leaf group under Upgrade. Its ShowBanner and ShowTile are distinct from Premium's because
    /// the last path segment differs.
    /// </summary>
    public sealed class MembershipUpgradeStandardFeatureSwitches
        : FeatureSwitchBase,
          IMembershipUpgradeStandardFeatureSwitches
    {

        #region Constructors

        public MembershipUpgradeStandardFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        #endregion

        #region Override Methods

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // The caller's parents already include Upgrade's extended path, so "Standard" is added
            // to that path.
            parents = AddSubFeatureToParentArray(Parent, parents);

            if (await IsDynamicallyEnabledAsync(parents))
            {
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowBanner));
                await ResolveDynamicFeatureSwitchValueAsync(parents, nameof(ShowTile));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Standard";

        public bool ShowBanner
        {
            get => GetSwitchValue();
        }

        public bool ShowTile
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
