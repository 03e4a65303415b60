/*
 * Derives one display status for a class list item from its member booking status and its
 * available booking action. The FullyBooked, Full and Bookable statuses decide the result first. A
 * null status, None or any other status falls through to a mapping on the action alone.
 */
namespace QuaveRa.Api.Contracts.Extensions
{
    // Extension methods for the <c>ClassListItemUI</c> class.
    public static class ClassListItemUI_Extensions
    {
        /// <summary>
        /// Activity status of a ClassListItemUI instance.
        /// </summary>
        public enum ClassStatus
        {
            /// <summary>
            /// Returned only when the action is outside the ones listed in the fallback mapping.
            /// </summary>
            None,
            Booked,
            Available,
            WaitingList,
            Unavailable,
            Upgrade,
            FullyBooked,
            NonBookable,
        }

        /// <summary>
        /// Gets the Activity status of a ClassListItemUI instance.
        /// </summary>
        /// <param name="item">ClassListItemUI</param>
        /// <returns>ClassStatus</returns>
        public static ClassStatus GetClassStatus(this ClassListItemUI item)
        {
            // The item is dereferenced without a check, so it must not be null.
            if (item.MemberBookingStatus != null)
            {
                switch (item.MemberBookingStatus)
                {
                    case MemberBookingStatus.None:
                        break;

                    case MemberBookingStatus.FullyBooked:
                        return ClassStatus.FullyBooked;

                    case MemberBookingStatus.Full:
                        // Full maps to NonBookable, which is kept apart from FullyBooked.
                        return ClassStatus.NonBookable;

                    case MemberBookingStatus.Bookable:
                        // Under Bookable, any other action, such as CancelBooking, gives
                        // Unavailable, whereas the fallback mapping would give Booked.
                        return item.AvailableAction switch
                        {
                            ClassBookingAction.Book => ClassStatus.Available,
                            ClassBookingAction.BookWaitingList => ClassStatus.WaitingList,
                            _ => ClassStatus.Unavailable,
                        };
                }
            }

            // Either cancel action gives Booked, and None gives Unavailable.
            var result = item.AvailableAction switch
            {
                ClassBookingAction.CancelBooking or ClassBookingAction.CancelWaitingList => ClassStatus
                    .Booked,
                ClassBookingAction.Book => ClassStatus.Available,
                ClassBookingAction.BookWaitingList => ClassStatus.WaitingList,
                ClassBookingAction.Upgrade => ClassStatus.Upgrade,
                ClassBookingAction.None => ClassStatus.Unavailable,
                _ => ClassStatus.None
            };

            return result;
        }
    }
}
