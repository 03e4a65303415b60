/*
 * Extends waiting-list item data with a zoned start time and accessibility text.
 */
using NodaTime;

namespace QuaveRa.Api.Contracts.Extensions
{
    public class ClassWaitingListItemUI : ClassWaitingListItemData
    {
        public ZonedDateTime StartDateTimeLocal { get; set; }

        public AccessibilityInfo Accessibility { get; set; }
    }
}
