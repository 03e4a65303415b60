using System.Collections.Generic;
using System.Linq;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class GroupedActivitiesByDayExtensions
    {
        /// <summary>
        /// Inserts a placeholder day for each missing date from currentDate onward. It does nothing
        /// when the list is null or its first group has no scheduled activity to take a zone from.
        /// </summary>
        public static void FillInMissingDays(this IList<GroupedActivitiesByDay> activities, int numberOfDays, LocalDate currentDate)
        {
            // Grab the first date time zone we can get as all time zones when we call this function should be
            // the same for each member scheduled activity schedule date time
            var zone = activities?.FirstOrDefault()?.FirstOrDefault()?.ScheduledActivity?.StartDateTime.Zone;

            if (zone == null)
            {
                return;
            }

            for (var dayIndex = 0; dayIndex < numberOfDays; dayIndex++)
            {
                var dateToCheck = currentDate.PlusDays(dayIndex);

                // If this date is not in our collection then add the placeholder
                if (activities.FirstOrDefault(s => s.Day == dateToCheck) == null)
                {
                    // Inserting at dayIndex keeps the list in date order only if the existing
                    // groups are already sorted and start no earlier than currentDate.
                    activities.Insert(dayIndex, new GroupedActivitiesByDay(new List<MemberScheduledActivity>()
                    {
                        new MemberScheduledActivity()
                        {
                            IsNoActivitiesPlaceholder = true,
                            ScheduledActivity = new ScheduledActivity()
                            {
                                StartDateTime = dateToCheck.AtStartOfDayInZone(zone)
                            }
                        }
                    })
                    {
                        Day = dateToCheck
                    });
                }
            }
        }
    }
}
