/*
 * Adds four feedback flags: the digital classes footer, the menu item, the tile and the training
 * plans footer.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Feedback
{
    public interface IFeedbackFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowDigitalClassesFooter { get; }

        bool ShowMenuItem { get; }

        bool ShowTile { get; }

        bool ShowTrainingPlansFooter { get; }
    }
}
