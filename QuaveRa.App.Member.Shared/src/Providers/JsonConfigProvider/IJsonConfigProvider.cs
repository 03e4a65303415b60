/*
 * Returns configuration for a resource id as the caller-chosen type T.
 */
namespace QuaveRa.App.Member.Shared.Providers.JsonConfigProvider
{
    public interface IJsonConfigProvider
    {
        T GetConfig<T>(string resourceId);
    }
}
