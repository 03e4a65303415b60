using System;

namespace QuaveRa.App.Member.Shared.Corporate.Helpers
{
    public class GroupBrandHelpers
    {
        public string ConvertGroupBrandIfRequired(string brand)
        {
            if (!string.IsNullOrEmpty(brand))
            {

                var currentBrand = brand;
                // Only PGUAE is renamed, to "UAE"; every other brand is upper-cased as given.
                if (currentBrand.Equals("PGUAE", StringComparison.OrdinalIgnoreCase))
                {
                    currentBrand = "UAE";
                }

                // Result is always upper case, e.g. "pgsa" gives "PGSA" and "pguae" gives "UAE".
                return currentBrand.ToUpper(); // for exceptions where minority Gyms have it lower case or with strings.comparer.ignorecase
            }
            else
            {
                return string.Empty; // so we dont need to change places were using this method
            }
        }
    }
}
