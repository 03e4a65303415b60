/*
 * Translation contract: looks up a key within a category, optionally upper-cased, for voice or
 * with extra arguments, and resolves translations into a target object's properties.
 */
namespace QuaveRa.App.Common.Services
{
    public interface ITranslationService
    {
        void ResolveProperties(object target, string defaultCategory = null, string keyPrefix = null);

        string GetTranslation(string key, string category, bool forceUpper = false, bool voice = false, bool ignoreError = false);

        string GetTranslation(string key, string category, params object[] args);

        string GetTranslation(string key, string category, bool forceUpper, params object[] args);
    }
}
