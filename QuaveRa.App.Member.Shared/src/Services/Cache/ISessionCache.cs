using System.Threading.Tasks;
using JetBrains.Annotations;

namespace QuaveRa.App.Member.Shared.Services.Cache
{
    /// <summary>
    /// Provides a pass-through cache between screens
    /// </summary>
    public interface ISessionCache
    {
        /// <summary>
        /// Each section may be null when nothing is cached for it.
        /// </summary>
        [CanBeNull, UsedImplicitly]
        DashboardCache Dashboard { get; set; }

        [CanBeNull, UsedImplicitly]
        BookingsCache Bookings { get; set; }

        [CanBeNull, UsedImplicitly]
        TrainingCache Training { get; set; }

        [CanBeNull, UsedImplicitly]
        ActivityCache Activity { get; set; }

        /// <summary>
        /// Operation that resets the cache to their initial state
        /// </summary>
        Task ClearAsync();
    }
}
