/*
 * Holds per-session UI state for the member screens: selected tabs, the dashboard visit count and
 * whether an alert has been shown. ClearAsync swaps each section for a fresh instance, which
 * resets tabs to null or the enum default, the count to 0 and the flag to false.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Services.Cache
{
    public class DashboardCache
    {
        public string SelectedTab { get; set; }
        public int VisitCount { get; set; }
        public bool HasDisplayedAnAlert { get; set; }
    }

    public class BookingsCache
    {
        public string SelectedTab { get; set; }
    }

    public class TrainingCache
    {
        public TrainingPlansTabPageTabIndex SelectedTab { get; set; }
    }

    public class ActivityCache
    {
        public string SelectedTab { get; set; }
    }

    public class SessionCache : ISessionCache
    {
        /// <summary>
        /// Runs synchronously and returns a completed task; anyone holding an old section object
        /// keeps the old values.
        /// </summary>
        public Task ClearAsync()
        {
            Dashboard = new DashboardCache();
            Bookings = new BookingsCache();
            Training = new TrainingCache();
            Activity = new ActivityCache();
            return Task.CompletedTask;
        }

        public DashboardCache Dashboard { get; set; } = new DashboardCache();

        public BookingsCache Bookings { get; set; } = new BookingsCache();

        public TrainingCache Training { get; set; } = new TrainingCache();

        public ActivityCache Activity { get; set; } = new ActivityCache();
    }
}
