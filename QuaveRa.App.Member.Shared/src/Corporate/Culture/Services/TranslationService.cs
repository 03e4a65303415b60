/*
 * Turns a category and key into localized text. It picks a ResourceManager for the category,
 * preferring a brand-specific and then a group-specific resource set over the plain one, and then
 * passes the string through token replacement. Lookup failures do not throw: they are reported to
 * the error handler on a background task, and the caller gets a !!category.key!! marker instead.
 * The formatting overloads apply string.Format after lookup, and ResolveProperties uses reflection
 * to fill string properties and fields of an object through the same lookup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Corporate.Providers;

namespace QuaveRa.App.Member.Shared.Corporate.Culture.Services
{
    public class TranslationService : ITranslationService
    {
        private readonly ITranslationResourceInformationProvider _translationResourceInformationProvider;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ITranslationErrorHandler _errorHandler;
        private readonly ITokenReplacement _tokenReplacement;
        private readonly IGroupBrandProvider _groupBrandProvider;

        public TranslationService(
            ITranslationResourceInformationProvider translationResourceInformationProvider,
            IErrorLoggingService errorLoggingService,
            IErrorTagKeyProvider errorTagKeyProvider,
            IErrorTagValueProvider errorTagValueProvider,
            ITranslationErrorHandler errorHandler,
            ITokenReplacement tokenReplacement,
            IGroupBrandProvider groupBrandProvider)
        {
            _translationResourceInformationProvider = translationResourceInformationProvider;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _errorHandler = errorHandler;
            _tokenReplacement = tokenReplacement;
            _groupBrandProvider = groupBrandProvider;
        }

        /// <summary>
        /// Static, so cached managers are shared by every instance; keys are full category names,
        /// including any brand or group suffix.
        /// </summary>
        private static readonly Dictionary<string, ResourceManager> _resourceManagers = new Dictionary<string, ResourceManager>();

        /// <summary>
        /// Returns the resolved text; an empty string when key or category is missing; null only
        /// when ignoreError is set and lookup threw; or the !!category.key!! marker otherwise on
        /// failure. forceUpper upper-cases with invariant rules, and voice uses the voice variant
        /// of token replacement.
        /// </summary>
        public string GetTranslation(string key, string category, bool forceUpper = false, bool voice = false, bool ignoreError = false)
        {
            var finalTranslation = "";
            var translationFromResources = "";

            if (string.IsNullOrEmpty(key) && string.IsNullOrEmpty(category))
            {
                // Error reports start on the thread pool and are not awaited, so this returns at
                // once with an empty string.
                Task.Run(async () => await _errorHandler.HandleErrorAsync("No Category or Key supplied"));
            }
            else if (string.IsNullOrEmpty(key))
            {
                Task.Run(async () => await _errorHandler.HandleErrorAsync("No Key supplied for Category " + category));
            }
            else if (string.IsNullOrEmpty(category))
            {
                Task.Run(async () => await _errorHandler.HandleErrorAsync("No Category supplied for Category " + key));
            }
            else
            {
                try
                {
                    if (voice)
                    {
                        // GetResourceManager throws KeyNotFoundException when no resource set
                        // exists for the category; the catch below turns that into the marker.
                        translationFromResources = _tokenReplacement.ResolveVoice(GetResourceManager(category).GetString(key));
                    }
                    else
                    {
                        translationFromResources = _tokenReplacement.Resolve(GetResourceManager(category).GetString(key));
                    }
                }
                catch (Exception e)
                {
                    // With ignoreError, nothing is reported and the caller gets null instead of
                    // the marker.
                    if (ignoreError)
                        return null;

                    Task.Run(async () => await _errorHandler.HandleErrorAsync(category + "." + key + " - " + e.Message));
                    translationFromResources = "!!" + category + "." + key + "!!";
                }
            }

            // A null result from token replacement is also shown as the marker, but without any
            // error report.
            if (translationFromResources == null)
            {
                translationFromResources = "!!" + category + "." + key + "!!";
            }

            finalTranslation = forceUpper ? translationFromResources.ToUpperInvariant() : translationFromResources;

            return finalTranslation;
        }

        /// <summary>
        /// Looks up without upper-casing, then formats through FormatString, which reports bad
        /// formats instead of throwing.
        /// </summary>
        public string GetTranslation(string key, string category, params object[] args)
        {
            var translatedString = GetTranslation(key, category);
            return FormatString(translatedString, args);
        }

        public string GetTranslation(string key, string category, bool forceUpper, params object[] args)
        {
            var translatedString = GetTranslation(key, category, forceUpper);
            return FormatString(translatedString, args);
        }

        /// <summary>
        /// Keys are keyPrefix plus the member name. Passing defaultCategory skips
        /// ResourceClassAttribute entirely, which leaves auto-property and auto-field resolution
        /// off, so only members with ResourceStringAttribute are set.
        /// </summary>
        public void ResolveProperties(object target, string defaultCategory = null, string keyPrefix = null)
        {
            var targetType = target.GetType();
            bool defaultAutoProperty = false;
            bool defaultAutoField = false;

            if (defaultCategory == null)
            {
                var resourceClassAttribute = targetType.GetCustomAttribute<ResourceClassAttribute>(false);
                if (resourceClassAttribute != null)
                {
                    defaultCategory = resourceClassAttribute.Category;
                    defaultAutoProperty = resourceClassAttribute.AutoProperty;
                    defaultAutoField = resourceClassAttribute.AutoField;
                }
            }

            // Static and non-public members are included; for static members SetValue ignores the
            // target, so the value is set for the type as a whole.
            PropertyInfo[] properties = targetType.GetProperties(
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            foreach (PropertyInfo property in properties)
            {
                var propertyName = (keyPrefix ?? "") + property.Name;
                var resourceStringAttribute = property.GetCustomAttribute<ResourceStringAttribute>();
                if (resourceStringAttribute != null)
                {
                    property.SetValue(target, ResolveResourceStringAttribute(propertyName, resourceStringAttribute, defaultCategory));
                    continue;
                }

                // Unattributed properties are translated only when the class attribute enables
                // AutoProperty and gives a category, and only if they are typed string.
                if (defaultAutoProperty && defaultCategory != null && property.PropertyType == typeof(string))
                {
                    property.SetValue(target, GetTranslation(propertyName, defaultCategory));
                }
            }

            FieldInfo[] fields = targetType.GetFields(
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            foreach (FieldInfo field in fields)
            {
                // Field keys drop one leading underscore and capitalize the next letter: with
                // prefix Btn, field _title gives key BtnTitle.
                var fieldName = new StringBuilder(field.Name);
                if (fieldName[0] == '_')
                {
                    fieldName.Remove(0, 1);
                    fieldName[0] = char.ToUpperInvariant(fieldName[0]);
                }
                fieldName.Insert(0, (keyPrefix ?? ""));
                var fieldKey = fieldName.ToString();
                var resourceStringAttribute = field.GetCustomAttribute<ResourceStringAttribute>(false);
                if (resourceStringAttribute != null)
                {
                    // A string[] field with a Length uses keys numbered from 1, so _steps with
                    // Length 3 reads Steps1, Steps2 and Steps3; an explicit attribute Key replaces
                    // each numbered name.
                    if (resourceStringAttribute.Length > 0 && field.FieldType == typeof(string[]))
                    {
                        var value = new string[resourceStringAttribute.Length];
                        for (int i = 0; i < resourceStringAttribute.Length; i++)
                        {
                            value[i] = ResolveResourceStringAttribute(string.Format("{0}{1}", fieldKey, i + 1), resourceStringAttribute, defaultCategory);
                        }
                        field.SetValue(target, value);
                    }
                    else
                    {
                        field.SetValue(target, ResolveResourceStringAttribute(fieldKey, resourceStringAttribute, defaultCategory));
                    }
                    continue;
                }

                // Compiler-generated fields, such as auto-property backing fields, are skipped so
                // a property is not translated again under its backing field name.
                if (defaultAutoField && defaultCategory != null && field.FieldType == typeof(string) && !field.IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    field.SetValue(target, GetTranslation(fieldKey, defaultCategory));
                }
            }
        }

        /// <summary>
        /// ArgumentNullException, such as null args, gives a fixed fallback text, while
        /// FormatException, such as {1} with one argument, keeps the unformatted original. Both are
        /// reported to the error handler and logged with a translation tag.
        /// </summary>
        private string FormatString(string original, params object[] args)
        {
            string formattedString;
            try
            {
                formattedString = string.Format(original, args);
            }
            catch (ArgumentNullException ane)
            {
                Task.Run(async () => await _errorHandler.HandleErrorAsync("TranslationService.FormatString Error - " + ane.Message));
                _errorLoggingService.ReportError(ane, new Dictionary<string, string> { { _errorTagKeyProvider.Type, _errorTagValueProvider.Translation } });
                formattedString = "Unable to format string";
            }
            catch (FormatException fe)
            {
                Task.Run(async () => await _errorHandler.HandleErrorAsync("TranslationService.FormatString Error - " + fe.Message));
                _errorLoggingService.ReportError(fe, new Dictionary<string, string> { { _errorTagKeyProvider.Type, _errorTagValueProvider.Translation } });
                formattedString = original;
            }

            return formattedString;
        }

        /// <summary>
        /// A manager is added only when the provider finds a resource set, so a category without
        /// one is searched again on every call.
        /// </summary>
        private void AddResourceManagerIfExists(string category)
        {
            if (!_resourceManagers.ContainsKey(category))
            {
                var resourceNamespace = _translationResourceInformationProvider.GetResourceNamespace(category);
                if (resourceNamespace != null)
                {
                    _resourceManagers.Add(category, new ResourceManager(resourceNamespace.Namespace ?? "", resourceNamespace.Assembly));
                }
            }
        }

        /// <summary>
        /// Tries the category with the brand identifier appended, then with the group identifier
        /// appended, then the plain category: for category Home, brand B and group G it tries
        /// Home.B, then Home.G, then Home.
        /// </summary>
        private ResourceManager GetResourceManager(string category)
        {
            var activeGroupBrand = _groupBrandProvider.GetActiveGroupBrand();
            var brandCategory = category + "." + activeGroupBrand.Brand.Identifier;
            var brandGroupCategory = category + "." + activeGroupBrand.Identifier;

            try
            {
                // Any ArgumentException during registration is ignored, and lookup goes on with
                // whatever managers are already cached.
                AddResourceManagerIfExists(brandCategory);
                AddResourceManagerIfExists(brandGroupCategory);
                AddResourceManagerIfExists(category ?? "");
            }
            catch (ArgumentException)
            {
            }

            if (_resourceManagers.TryGetValue(brandCategory, out var brandResourceManager))
            {
                return brandResourceManager;
            }

            if (_resourceManagers.TryGetValue(brandGroupCategory, out var brandGroupResourceManager))
            {
                return brandGroupResourceManager;
            }

            // The plain category is the last fallback; it throws KeyNotFoundException when it has
            // no resource set, and GetTranslation catches that.
            return _resourceManagers[category];
        }

        /// <summary>
        /// An explicit attribute Key and Category take precedence over the member-derived name and
        /// the default category; if either is still empty, !!Invalid!! is returned without a
        /// lookup.
        /// </summary>
        private string ResolveResourceStringAttribute(string name, ResourceStringAttribute resourceStringAttribute, string defaultCategory)
        {
            var key = resourceStringAttribute.Key ?? name;
            var category = resourceStringAttribute.Category ?? defaultCategory;
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(category))
            {
                return "!!Invalid!!";
            }
            return GetTranslation(key, category, resourceStringAttribute.Upper, resourceStringAttribute.Voice);
        }
    }
}
