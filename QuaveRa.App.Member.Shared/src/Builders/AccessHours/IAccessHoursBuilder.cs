/*
 * Turns an array of per-day time restrictions into a sequence of AccessTime values.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.Builders.AccessHours
{
    public interface IAccessHoursBuilder
    {
        IEnumerable<AccessTime> ConvertTimes(DayTimeRestriction[] timeRestrictions);
    }
}
