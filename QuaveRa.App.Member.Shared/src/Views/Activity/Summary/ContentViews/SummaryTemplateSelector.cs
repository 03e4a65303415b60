/*
 * Chooses a list item template from the summary type of the whole list rather than from the item
 * itself. The container is cast to a ListView, its ItemsSource is read as SessionSummaries, and
 * that object's Type picks one of four templates assigned from outside.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Sessions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews
{
    public class SummaryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate GymVisitTemplate { get; set; }
        public DataTemplate GymActivitiesTemplate { get; set; }
        public DataTemplate TrainingWorkoutsTemplate { get; set; }
        public DataTemplate WorkoutTimeTemplate { get; set; }
        
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The direct cast throws InvalidCastException if this selector serves any container
            // other than a ListView.
            var listView = (ListView) container;
            var sessionSummaries = listView.ItemsSource as SessionSummaries;
            
            switch (sessionSummaries.Type)
            {
                case SessionSummaryType.GymVisits:
                    return GymVisitTemplate;
                case SessionSummaryType.GymActivities:
                    return GymActivitiesTemplate;
                case SessionSummaryType.TrainingWorkouts:
                    return TrainingWorkoutsTemplate;
                case SessionSummaryType.WorkoutTime:
                    return WorkoutTimeTemplate;
                // An enum value not listed above yields no template.
                default: 
                    return null;
            }
        }
    }
}
