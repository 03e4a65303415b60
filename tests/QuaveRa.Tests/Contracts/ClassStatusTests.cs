/*
 * Checks how GetClassStatus turns a class list item's member booking status and available action
 * into a ClassStatus, with the status winning where it decides.
 */
using QuaveRa.Api.Contracts;
using QuaveRa.Api.Contracts.Extensions;
using Xunit;
using static QuaveRa.Api.Contracts.Extensions.ClassListItemUI_Extensions;

namespace QuaveRa.Tests.Contracts
{
    public class ClassStatusTests
    {
        /// <summary>
        /// Builds an item with only these two fields set, so nothing else on it can sway the
        /// result.
        /// </summary>
        private static ClassStatus Status(MemberBookingStatus? status, ClassBookingAction action)
            => new ClassListItemUI { MemberBookingStatus = status, AvailableAction = action }.GetClassStatus();

        [Fact]
        public void A_booking_status_decides_before_the_action()
        {
            // Full gives NonBookable even though Book is offered, and FullyBooked wins over Book
            // the same way.
            Assert.Equal(ClassStatus.NonBookable, Status(MemberBookingStatus.Full, ClassBookingAction.Book));
            Assert.Equal(ClassStatus.FullyBooked, Status(MemberBookingStatus.FullyBooked, ClassBookingAction.Book));
            // Bookable does not decide alone: the action does, so BookWaitingList gives
            // WaitingList and CancelBooking gives Unavailable.
            Assert.Equal(ClassStatus.WaitingList, Status(MemberBookingStatus.Bookable, ClassBookingAction.BookWaitingList));
            Assert.Equal(ClassStatus.Unavailable, Status(MemberBookingStatus.Bookable, ClassBookingAction.CancelBooking));
        }

        [Fact]
        public void Without_a_deciding_status_the_action_gives_the_state()
        {
            // With status None or null: CancelWaitingList means Booked, Upgrade stays Upgrade, and
            // no action gives Unavailable.
            Assert.Equal(ClassStatus.Booked, Status(MemberBookingStatus.None, ClassBookingAction.CancelWaitingList));
            Assert.Equal(ClassStatus.Upgrade, Status(null, ClassBookingAction.Upgrade));
            Assert.Equal(ClassStatus.Unavailable, Status(null, ClassBookingAction.None));
        }
    }
}
