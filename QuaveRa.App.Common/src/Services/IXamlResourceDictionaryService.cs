/*
 * Contract reading a resource by key and converting a resource object to type T.
 */
namespace QuaveRa.App.Common.Services
{
    public interface IXamlResourceDictionaryService
    {
        object GetValue(string key);

        T GetResource<T>(object resource);
    }
}
