/*
 * Looks up translated strings by key and category, and fills an object's properties, with optional
 * default category and key prefix.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface ITranslationService
	{
		void ResolveProperties(object target, string defaultCategory = null, string keyPrefix = null);

		string GetTranslation(string key, string category, bool forceUpper = false, bool voice = false, bool ignoreError = false);

		/// <summary>
		/// The params overloads take extra args; forceUpper can be combined with them only through
		/// the second overload.
		/// </summary>
		string GetTranslation(string key, string category, params object[] args);
		string GetTranslation(string key, string category, bool forceUpper, params object[] args);
	}
}
