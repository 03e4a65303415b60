/*
 * Supplies the UTM campaign value for the workout page's personal trainer link.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IWorkoutPageUtmCampaignProvider
    {
        string PersonalTrainer { get; }
    }
}
