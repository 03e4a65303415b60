/*
 * Holds the four Feedback switches as a top-level set. When Feedback is dynamically enabled, the
 * flags are resolved in this order: tile, menu item, digital classes footer, training plans
 * footer. This order differs from the order in which they are declared. When Feedback is not
 * enabled, none are resolved.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Feedback
{
    public sealed class FeedbackFeatureSwitches : FeatureSwitchBase, IFeedbackFeatureSwitches
    {
        protected override string Parent => "Feedback";
        public bool ShowDigitalClassesFooter => GetSwitchValue();
        public bool ShowMenuItem => GetSwitchValue();
        public bool ShowTile => GetSwitchValue();
        public bool ShowTrainingPlansFooter => GetSwitchValue();

        public FeedbackFeatureSwitches(
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchDefaults featureSwitchDefaults) : base(dynamicConfigService, featureSwitchDefaults)
        {
        }

        public override async Task PopulateFeatureSwitchValuesAsync(params string[] parents)
        {
            // Checks only Parent, so any parent names passed in have no effect.
            if (await IsDynamicallyEnabledAsync(Parent))
            {
                // Each resolve uses nameof, which ties the requested name to the property name.
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTile));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowMenuItem));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowDigitalClassesFooter));
                await ResolveDynamicFeatureSwitchValueAsync(Parent, nameof(ShowTrainingPlansFooter));
            }
        }
    }
}
