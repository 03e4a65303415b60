/*
 * Looks up localized strings from .NET resources, building one ResourceManager per category and
 * caching it in a static dictionary, then passes each string through token replacement.
 * GetTranslation is the core path: its params overloads format its result with string.Format, and
 * ResolveProperties uses reflection to fill an object's string members from attributes or naming
 * conventions. Problems are not thrown. They go to the error handler on a background task and are
 * replaced by visible markers such as "!!Category.Key!!", except that ignoreError asks for null.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using QuaveRa.App.Common.Contracts.Providers;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Contracts.Services;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Contracts.Models;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Text;

namespace QuaveRa.App.Common.Services
{
    public class TranslationService : ITranslationService
    {
        /// <summary>
        /// Static, so each category's ResourceManager is built once per process and shared by every
        /// TranslationService instance.
        /// </summary>
        private static readonly Dictionary<string, ResourceManager> ResourceManagers = new Dictionary<string, ResourceManager>();

        private readonly ITranslationResourceInformationProvider _translationResourceInformationProvider;
        private readonly IErrorLoggingService _errorLoggingService;
        private readonly IErrorTagKeyProvider _errorTagKeyProvider;
        private readonly IErrorTagValueProvider _errorTagValueProvider;
        private readonly ITranslationErrorHandler _errorHandler;
        private readonly ITokenReplacement _tokenReplacement;

        public TranslationService(ITranslationResourceInformationProvider translationResourceInformationProvider,
                                  IErrorLoggingService errorLoggingService,
                                  IErrorTagKeyProvider errorTagKeyProvider,
                                  IErrorTagValueProvider errorTagValueProvider,
                                  ITranslationErrorHandler errorHandler,
                                  ITokenReplacement tokenReplacement)
        {
            _translationResourceInformationProvider = translationResourceInformationProvider;
            _errorLoggingService = errorLoggingService;
            _errorTagKeyProvider = errorTagKeyProvider;
            _errorTagValueProvider = errorTagValueProvider;
            _errorHandler = errorHandler;
            _tokenReplacement = tokenReplacement;
        }

        public string GetTranslation(string key, string category, bool forceUpper = false, bool voice = false, bool ignoreError = false)
        {
            // Starts as an empty string, so the three missing-input branches return "" and not a
            // marker, since the null check further down does not fire for them.
            string result = "";

            if (string.IsNullOrEmpty(key) && string.IsNullOrEmpty(category))
            {
                // The error is reported fire-and-forget: the handler runs on the thread pool
                // unawaited, so the caller gets its string at once.
                var task = Task.Run(async () => await _errorHandler.HandleErrorAsync("No Category or Key supplied"));
            }
            else if (string.IsNullOrEmpty(key))
            {
                var task = Task.Run(async () => await _errorHandler.HandleErrorAsync($"No Key supplied for Category {category}"));
            }
            else if (string.IsNullOrEmpty(category))
            {
                var task = Task.Run(async () => await _errorHandler.HandleErrorAsync($"No Category supplied for Category {key}"));
            }
            else
            {
                // Any failure here is caught: resolving the namespace, a resource set that cannot
                // be found for the category, or token replacement.
                try
                {
                    if (voice)
                    {
                        result = _tokenReplacement.ResolveVoice(GetResourceManager(category).GetString(key));
                    }
                    else
                    {
                        result = _tokenReplacement.Resolve(GetResourceManager(category).GetString(key));
                    }
                }
                catch (Exception e)
                {
                    // With ignoreError the caller gets null and nothing is reported, which is the
                    // only way this method returns null.
                    if (ignoreError)
                    {
                        return null;
                    }
                    var task = Task.Run(async () => await _errorHandler.HandleErrorAsync($"{category}.{key} - {e.Message}"));
                    result = $"!!{category}.{key}!!";
                }
            }

            // A null from token replacement also becomes the marker; for example, key Title in
            // category Menu gives "!!Menu.Title!!".
            if (result == null)
            {
                result = $"!!{category}.{key}!!";
            }

            return forceUpper ? result.ToUpperInvariant() : result;
        }


        /// <summary>
        /// Translates with no upper-casing and no voice, then fills {0}-style placeholders from
        /// args. A marker string with no placeholders passes through Format unchanged.
        /// </summary>
        public string GetTranslation(string key, string category, params object[] args)
        {
            string stringToTokenize = GetTranslation(key, category, false, false, false);

            return FormatString(stringToTokenize, args);
        }

        /// <summary>
        /// Upper-casing is applied before formatting, so inserted argument values keep their own
        /// case.
        /// </summary>
        public string GetTranslation(string key, string category, bool forceUpper, params object[] args)
        {
            string stringToTokenize = GetTranslation(key, category, forceUpper, false, false);

            return FormatString(stringToTokenize, args);
        }

        /// <summary>
        /// The category comes from defaultCategory, or else from ResourceClassAttribute on the
        /// target's type, which also turns on the AutoProperty and AutoField conventions. Members
        /// carrying ResourceStringAttribute get a value either way, while other string members are
        /// filled only under those conventions.
        /// </summary>
        public void ResolveProperties(object target, string defaultCategory = null, string keyPrefix = null)
        {
            // The attribute's Key and Category override the member-derived key and the default
            // category. If either still ends up empty, the member receives "!!Invalid!!".
            string GetValue(string name, ResourceStringAttribute a)
            {
                var key = a.Key ?? name;
                var category = a.Category ?? defaultCategory;

                if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(category))
                {
                    return "!!Invalid!!";
                }

                return GetTranslation(key, category, a.Upper, a.Voice);
            }

            var type = target.GetType();

            var autoProperty = false;
            var autoField = false;

            // Passing a defaultCategory skips the class attribute entirely and leaves autoProperty
            // and autoField false, so only attributed members are filled.
            if (defaultCategory == null)
            {
                var classDataAttribute = type.GetCustomAttribute<ResourceClassAttribute>(false);

                if (classDataAttribute != null)
                {
                    defaultCategory = classDataAttribute.Category;
                    autoProperty = classDataAttribute.AutoProperty;
                    autoField = classDataAttribute.AutoField;
                }
            }

            // Static and non-public properties are included; for a static property, the target
            // passed to SetValue is ignored.
            foreach (var propertyInfo in type.GetProperties(BindingFlags.Public |
                                                            BindingFlags.NonPublic |
                                                            BindingFlags.Instance |
                                                            BindingFlags.Static))
            {
                // A null keyPrefix concatenates as empty, so property Title gives key "Title", or
                // "LoginTitle" with prefix "Login".
                var key = keyPrefix + propertyInfo.Name;
                var attribute = propertyInfo.GetCustomAttribute<ResourceStringAttribute>();

                if (attribute != null)
                {
                    propertyInfo.SetValue(target, GetValue(key, attribute));
                }
                else if (autoProperty && defaultCategory != null &&
                         propertyInfo.PropertyType == typeof(string) &&
                         propertyInfo.CanWrite &&
                         propertyInfo.GetIndexParameters().Length == 0)
                {
                    // Convention path: only writable, non-indexed string properties get a lookup,
                    // using the derived key and the default category.
                    propertyInfo.SetValue(target, GetTranslation(key, defaultCategory));
                }
            }

            foreach (var fieldInfo in type.GetFields(BindingFlags.Public |
                                                     BindingFlags.NonPublic |
                                                     BindingFlags.Instance |
                                                     BindingFlags.Static))
            {
                // A leading underscore is dropped and the next letter upper-cased, so field _title
                // with prefix Login becomes key "LoginTitle", matching the property naming.
                var name = new StringBuilder(fieldInfo.Name);

                if (name[0] == '_')
                {
                    name.Remove(0, 1);
                    name[0] = char.ToUpperInvariant(name[0]);
                }

                name.Insert(0, keyPrefix);

                var key = name.ToString();
                var attribute = fieldInfo.GetCustomAttribute<ResourceStringAttribute>(false);

                if (attribute != null)
                {
                    fieldInfo.SetValue(target, GetValue(key, attribute));
                }
                else if (autoField && defaultCategory != null &&
                         fieldInfo.FieldType == typeof(string) &&
                         !(fieldInfo.IsInitOnly && fieldInfo.IsStatic) &&
                         !fieldInfo.IsLiteral &&
                         !fieldInfo.IsDefined(typeof(CompilerGeneratedAttribute), false))
                {
                    // The convention path skips static readonly fields, constants and
                    // compiler-generated fields such as auto-property backing fields, whose
                    // properties the loop above already covers.
                    fieldInfo.SetValue(target, GetTranslation(key, defaultCategory));
                }
            }
        }

        /// <summary>
        /// string.Format throws ArgumentNullException when original or args is null, which yields a
        /// fixed fallback text. A FormatException, such as placeholder {2} with only two args,
        /// returns the unformatted translation so text still shows. Both cases go to the handler
        /// and to the error log tagged with Type set to Translation.
        /// </summary>
        private string FormatString(string original, params object[] args)
        {
            try
            {
                return string.Format(original, args);
            }
            catch (ArgumentNullException ane)
            {
                var task = Task.Run(async () => await _errorHandler.HandleErrorAsync($"{nameof(TranslationService)}.{nameof(FormatString)} Error - {ane.Message}"));
                _errorLoggingService.ReportError(ane, new Dictionary<string, string>
                {
                    {_errorTagKeyProvider.Type, _errorTagValueProvider.Translation}
                });
                return "Unable to format string";
            }
            catch (FormatException fe)
            {
                var task = Task.Run(async () => await _errorHandler.HandleErrorAsync($"{nameof(TranslationService)}.{nameof(FormatString)} Error - {fe.Message}"));
                _errorLoggingService.ReportError(fe, new Dictionary<string, string>
                {
                    {_errorTagKeyProvider.Type, _errorTagValueProvider.Translation}
                });
                return original;
            }
        }

        /// <summary>
        /// On the first request for a category, builds a manager from the namespace and assembly
        /// the provider returns, using an empty base name when the namespace is null. If the
        /// provider throws, nothing is cached and the next call retries.
        /// </summary>
        private ResourceManager GetResourceManager(string category)
        {
            // The cache is static and shared by all instances, and Dictionary is not thread safe,
            // so every access to it is made under a lock.
            lock (ResourceManagers)
            {
                if (!ResourceManagers.ContainsKey(category))
                {
                    var resourceNamespace = _translationResourceInformationProvider.GetResourceNamespace(category);
                    var resourceManager = new ResourceManager(resourceNamespace.Namespace ?? string.Empty, resourceNamespace.Assembly);
                    ResourceManagers.Add(category, resourceManager);
                }

                return ResourceManagers[category];
            }
        }
    }
}
