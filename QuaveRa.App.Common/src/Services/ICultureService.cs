/*
 * Culture contract: reports whether several cultures are supported, gives the current CultureInfo,
 * and picks and applies a preferred supported culture.
 */
using System.Globalization;

namespace QuaveRa.App.Common.Services
{
    public interface ICultureService
    {
        bool SupportsMultipleCultures { get; }

        CultureInfo CurrentCulture { get; }

        string GetPreferredSupportedCulture();

        void SetCultureToPreferredCulture();
    }
}
