/*
 * Two read-only boolean switches for the help-centre area, under the grouped contract.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.HelpCentre
{
    public interface IHelpCentreFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowLeavingPageButton { get; }
        bool ShowMenuItem { get; }
    }
}
