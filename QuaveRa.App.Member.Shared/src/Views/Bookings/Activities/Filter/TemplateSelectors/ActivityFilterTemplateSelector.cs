/*
 * Chooses the data template for each filter list item from its runtime model type, using the four
 * templates assigned to its properties.
 */
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.TemplateSelectors
{
    public class ActivityFilterTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectAllTemplate { get; set; }
        public DataTemplate SelectionTemplate { get; set; }
        public DataTemplate TimeTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any item matching no model type, including null, gets DefaultTemplate; if one type
            // derives from another, the earlier arm wins.
            return item switch
            {
                FilterSelectAllModel _ => SelectAllTemplate,
                FilterSelectionModel _ => SelectionTemplate,
                FilterTimeModel _ => TimeTemplate,
                _ => DefaultTemplate
            };
        }
    }
}
