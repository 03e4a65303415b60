/*
 * Course list item contract plus a duration string and an observable collection of week entries
 * for bound views.
 */
using System.Collections.ObjectModel;
using QuaveRa.Api.Contracts.V1;
using QuaveRa.Api.Contracts;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class CourseModel : CourseListItemData
    {
        public string CourseDuration { get; set; }
        
        public ObservableCollection<CourseWeekModel> Weeks { get; set; }
    }
}
