/*
 * Exposes welcome benefits as an IList through a get-only property.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Providers.WelcomeBenefits
{
    public interface IWelcomeBenefitsProvider
    {
        IList<WelcomeBenefit> Benefits { get; }
    }
}
