/*
 * Holds one course week's session date and whether it is past.
 */
using System;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class CourseWeekModel
    {
        public DateTime SessionDate { get; set; }
        
        public bool IsPast { get; set; }
    }
}
