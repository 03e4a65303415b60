/*
 * Pairs a reference culture with the culture to use in its place, and rewrites a culture code when
 * its language matches the reference.
 */
using System.Globalization;

namespace QuaveRa.App.Member.Shared.Corporate.Culture.DataModels
{
    public record CultureOverride(CultureInfo ReferenceCulture, CultureInfo OverrideCulture)
    {
        public bool TryOverride(string cultureCode, out string value)
        {
            // Building the CultureInfo throws for a code the platform does not recognise, before
            // any check runs.
            var cultureInfo = new CultureInfo(cultureCode);
            
            // When both cultures have the same name, the override name is returned whatever code
            // was passed in.
            if (ReferenceCulture.Name == OverrideCulture.Name)
            {
                value = OverrideCulture.Name;
                return true;
            }
                
            if (ReferenceCulture.TwoLetterISOLanguageName == cultureInfo.TwoLetterISOLanguageName)
            {
                value = OverrideCulture.Name;
                return true;
            }
                
            value = cultureCode;
            return false;
        }
    }
}
