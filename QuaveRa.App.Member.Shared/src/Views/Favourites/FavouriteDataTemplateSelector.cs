using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Favourites
{
    /// <summary>
    /// Favourites list: a digital class (video) or an individual workout gets its own card.
    /// </summary>
    public class FavouriteDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DigitalClass { get; set; }

        public DataTemplate IndividualWorkout { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item switch
            {
                VideoDataUI => DigitalClass,
                IndividualWorkoutSummary => IndividualWorkout,
                _ => null
            };
        }
    }
}
