/*
 * Records one visit's date and time, gym, activity and an integer duration.
 */
using System;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class RecordedActivityModel
    {
        public DateTime VisitDateTime { get; set; }

        public string Gym { get; set; }

        public string Activity { get; set; }

        public int Duration { get; set; }
    }
}
