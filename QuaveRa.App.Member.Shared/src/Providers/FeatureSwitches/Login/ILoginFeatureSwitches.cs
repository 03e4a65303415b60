/*
 * One read-only boolean switch for login, under the shared grouped contract.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Login
{
    public interface ILoginFeatureSwitches : IGroupedFeatureSwitches
    {
        bool EnablePassword { get; }
    }
}
