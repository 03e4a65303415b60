/*
 * Adds UI state and local start and end times to class list data, and the attribute has the
 * PropertyChanged weaver raise change events for settable properties.
 */
using System;
using NodaTime;
using PropertyChanged;

namespace QuaveRa.Api.Contracts.Extensions
{
    [AddINotifyPropertyChangedInterface]
    public partial class ClassListItemUI : ClassListItemData
    {
        public bool IsNoClassesPlaceholder { get; set; }

        public ZonedDateTime StartDateTimeLocal { get; set; }

        /// <summary>
        /// The end time is computed on each read, so a 09:00 start with 45 minutes gives 09:45.
        /// </summary>
        public ZonedDateTime EndDateTimeLocal => StartDateTimeLocal + Duration.FromMinutes(DurationMinutes);

        public string AutomationId => $"{StartDateTimeLocal:yyyy-MM-dd}-{Name}-{this.GetClassStatus()}".ToUpperInvariant();

        public ClassListItemUI BookedGymSlot { get; set; }

        public AccessibilityInfo Accessibility { get; set; }

        public ClassListItemUI()
        {
        }

        public bool IsUpdating { get; set; }
    }
}
