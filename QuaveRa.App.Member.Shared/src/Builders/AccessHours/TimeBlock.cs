/*
 * Holds a run of days from StartDay to EndDay with the DayTimeRestriction times that apply across
 * it.
 */
using System;
using QuaveRa.App.Member.Shared.AppModels.Shared;

namespace QuaveRa.App.Member.Shared.Builders.AccessHours
{
    public sealed class TimeBlock
    {
        public DayOfWeek StartDay { get; set; }

        public DayOfWeek EndDay { get; set; }

        public DayTimeRestriction[] Times { get; set; }
    }
}
