/*
 * Declares what each switch group shares: an any-enabled flag, population from parent names, and
 * clearing of in-memory values.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches
{
    public interface IGroupedFeatureSwitches
    {
        bool IsAnySwitchEnabled { get; }

        /// <summary>
        /// parents is a params array, so calling with no names passes an empty array rather than
        /// null.
        /// </summary>
        void PopulateFeatureSwitchValues(params string[] parents);

        Task PopulateFeatureSwitchValuesAsync(params string[] parents);

        void ClearInMemoryFeatureSwitches();
    }
}
