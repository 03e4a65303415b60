/*
 * Exposes premium benefits as an IList through a get-only property.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Providers.PremiumBenefits
{
    public interface IPremiumBenefitProvider
    {
        IList<PremiumBenefit> Benefits { get; }
    }
}
