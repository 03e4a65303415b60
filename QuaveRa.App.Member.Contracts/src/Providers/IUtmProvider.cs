/*
 * Supplies the shared UTM strings for source, medium, campaign and content, along with related
 * defaults. It also gathers the per-page campaign providers for the welcome, home, class, workout,
 * account and gym membership pages, so callers reach all of them through one entry point.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IUtmProvider
    {
        string AppRedirectMedium { get; }

        string CtaSuffix { get; }

        string QuaveRaAppSource { get; }

        string UnknownContent { get; }

        string UtmCampaign { get; }

        string UtmContent { get; }

        string UtmMedium { get; }

        string UtmSource { get; }

        IWelcomePageUtmCampaignProvider WelcomePage { get; }

        IHomePageUtmCampaignProvider HomePage { get; }

        IClassPageUtmCampaignProvider ClassPage { get; }

        IWorkoutPageUtmCampaignProvider WorkoutPage { get; }

        IAccountPageUtmCampaignProvider AccountPage { get; }

        IGymMembershipPageUtmCampaignProvider GymMembershipPage { get; }
    }
}
