/*
 * Shapes a titled monthly activity report from two reusable pairs: a count with its change against
 * the previous month, and a NodaTime Duration with its change.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class CountReportModel
    {
        public int ReportCount { get; set; }
        
        public int CountComparedToPreviousMonth { get; set; }
    }

    /// <summary>
    /// Duration is NodaTime's elapsed-time type, so both values are lengths of time rather than
    /// clock times.
    /// </summary>
    public class DurationReportModel
    {
        public Duration ReportDuration { get; set; }
        
        public Duration DurationComparedToPreviousMonth { get; set; } 
    }
    
    public class MonthlyActivityReportModel
    {
        public string ReportTitle { get; set; }
        
        public CountReportModel TotalGymVisits { get; set; }
        
        public DurationReportModel TotalGymVisitDuration { get; set; }
        
        public DurationReportModel AverageVisitDuration { get; set; }
        
        public CountReportModel TotalAttendedClasses { get; set; }
    }
}
