/*
 * Synchronously returns the active group brand as a Group.
 */
namespace QuaveRa.App.Member.Shared.Corporate.Providers
{
    public interface IGroupBrandProvider
    {
        Group GetActiveGroupBrand();
    }
}
