/*
 * Resolves the login switch synchronously as soon as the object is constructed, using the
 * non-dynamic check and resolve pair rather than the async ones the other groups use.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Member.Shared.Services.Configuration;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Login
{
    public sealed class LoginFeatureSwitches
        : FeatureSwitchBase,
          ILoginFeatureSwitches
    {

        #region Constructors

        public LoginFeatureSwitches(IDynamicConfigService dynamicConfigService, IFeatureSwitchDefaults featureSwitchDefaults)
            : base(dynamicConfigService, featureSwitchDefaults)
        {
            // This runs in the constructor body, where Parent is already initialised, so
            // EnablePassword is resolved before any caller can read it. No async call is needed.
            PopulateFeatureSwitchValues();
        }

        #endregion

        #region Override Methods

        public override void PopulateFeatureSwitchValues(params string[] parents)
        {
            // parents is ignored. Only the "Login" group is checked, and if it is disabled
            // EnablePassword is never resolved here.
            if (IsEnabled(Parent))
            {
                ResolveFeatureSwitchValue(Parent, nameof(EnablePassword));
            }
        }

        #endregion

        #region Properties

        protected override string Parent { get; } = "Login";

        public bool EnablePassword
        {
            get => GetSwitchValue();
        }

        #endregion
    }
}
