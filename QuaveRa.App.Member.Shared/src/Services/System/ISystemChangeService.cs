/*
 * Fluent setup: set a version and a culture, each returning the service, then UpdateAsync reports
 * a bool.
 */
using System.Globalization;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.System
{
    public interface ISystemChangeService
    {
        ISystemChangeService Version(string version);

        ISystemChangeService Culture(CultureInfo culture);

        Task<bool> UpdateAsync();
    }
}
