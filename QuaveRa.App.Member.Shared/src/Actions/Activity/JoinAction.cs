/*
 * Handles the Join action by pointing to the member join URL in an embedded browser; its action
 * delegate only returns Ok.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.AppModels.Bookings;

namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    public class JoinAction : IScheduledActivityAction
    {
        private const BookingAction HandledAction = BookingAction.Join;

        public bool IsButtonEnabled => true;

        /// <summary>
        /// The URL is read from the provider on each property read, so it reflects the provider's
        /// current value.
        /// </summary>
        public ActionNavigationOptions NavigationOptions => new ActionNavigationOptions(_urlProvider.MemberJoinUrl, NavigationType.EmbeddedBrowser);

        public bool ShouldPublishUpdateEvent => false;

        private readonly IUrlProvider _urlProvider;

        public JoinAction(IUrlProvider urlProvider)
        {
            _urlProvider = urlProvider;
        }

        public Task<bool> CanHandleAsync(BookingAction action, BookingStatus status)
        {
            // Status is ignored; only the Join action is matched.
            return Task.FromResult(action.Equals(BookingAction.Join));
        }

        public UserEventType GetUserEvent(MemberScheduledActivity currentActivity) => null;

        /// <summary>
        /// The delegate sends no request; any effect comes from the navigation options.
        /// </summary>
        public Func<Task<ActionResult>> GetAction(MemberScheduledActivity currentActivity) => () => Task.FromResult(ActionResult.Ok());
    }
}
