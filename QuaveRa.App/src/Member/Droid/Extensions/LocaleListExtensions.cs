/*
 * Picks which of the app's supported locale tags to use, given the user's ordered locale
 * preferences. Preferences are tried in order, and the first one that shares a language with any
 * supported locale decides the answer. Within one preference, an exact match on language, country
 * and variant wins at once. Next comes a supported locale sharing the language of a preference
 * that has no country or variant, then any other locale with the same language. If nothing
 * matches, the first supported tag is returned, so supportedLocales must hold at least one entry.
 */
using System.Collections.Immutable;
using Android.OS;
using Java.Util;

namespace QuaveRa.App.Member.Droid.Extensions
{
    public static class LocaleListExtensions
    {
        /// <summary>
        /// The matching loop compares levels with &lt;, so these values must stay ranked from
        /// weakest to strongest.
        /// </summary>
        private enum LocaleMatchLevel
        {
            None,

            LanguageChild,

            LanguageFamily,

            Exact
        }

        public static string BestMatchSupportedLocales(this LocaleList userPreferredLocales, ImmutableArray<string> supportedLocales)
        {
            string result = null;

            Locale resultLocale = null;

            for (int i = 0; i < userPreferredLocales.Size(); i++)
            {
                var level = LocaleMatchLevel.None;

                var preferredLocale = userPreferredLocales.Get(i);

                foreach (var supportedLocale in supportedLocales)
                {
                    var locale = Locale.ForLanguageTag(supportedLocale);

                    // From Android.os.ConfigurationCompat/LocaleListCompat's Matching():
                    // Locale: "Languages with different scripts are not similar."
                    // "We distinguish language family and language is our
                    // language family code has 3 letter while language does not."

                    if (preferredLocale.Language == locale.Language &&
                        preferredLocale.Country == locale.Country &&
                        preferredLocale.Variant == locale.Variant)
                    {
                        resultLocale = locale;

                        level = LocaleMatchLevel.Exact;

                        break;
                    }

                    if (level < LocaleMatchLevel.LanguageFamily &&
                        preferredLocale.Language == locale.Language &&
                        preferredLocale.Country == string.Empty &&
                        preferredLocale.Variant == string.Empty)
                    {
                        resultLocale = locale;

                        level = LocaleMatchLevel.LanguageFamily;
                    }
                    else if (level < LocaleMatchLevel.LanguageFamily &&
                             preferredLocale.Language == locale.Language)
                    {
                        resultLocale = locale;
                        level = LocaleMatchLevel.LanguageChild;
                    }
                }
                
                if (level != LocaleMatchLevel.None)
                {
                    result = resultLocale.ToLanguageTag();
                    
                    break;
                }
            }

            return result ?? supportedLocales[0];
        }
    }
}
