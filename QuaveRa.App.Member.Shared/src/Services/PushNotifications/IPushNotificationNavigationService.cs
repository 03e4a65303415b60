using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.PushNotifications
{
    /// <summary>
    /// Works out which page to open for a push notification and prepares its data.
    /// </summary>
    public interface IPushNotificationNavigationService
    {
        /// <summary>
        /// Gets the navigation path for page interception.
        /// The viewmodel calls PrepareDataAsync() for the page it navigated to.
        /// </summary>
        Task<string> GetPathAndPrepareDataAsync();

        Task PrepareDataAsync();

        void BroadcastForegroundPushNotification();

        /// <summary>
        /// Clears any pending push notification state.
        /// </summary>
        void Reset();
    }
}
