/*
 * Declares a popup rule with an int Priority whose async Run yields a popup request, plus four
 * priority constants.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public interface IPopupRequestRule
    {
        int Priority { get; }
        Task<IPopupRequest> Run();
    }

    public static class WellKnownPopupPriorities
    {
        /// <summary>
        /// The four constants are distinct, 1 to 4. Because they are const, their values are
        /// compiled into calling code.
        /// </summary>
        public const int PushNotifications = 1;

        public const int Streaks = 2;

        public const int Badges = 3;

        public const int AppStoreFeedback = 4;
    }
}
