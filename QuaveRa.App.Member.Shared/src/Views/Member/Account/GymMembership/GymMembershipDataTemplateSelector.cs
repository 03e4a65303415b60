/*
 * Picks a Xamarin.Forms template per list item: ActionButtonListItem instances get the
 * action-button template, and any other item, null included, gets the text template.
 */
using QuaveRa.App.Member.Shared.Models.ListItems;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership
{
    public class GymMembershipDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ActionButtonListItemDataTemplate { get; set; }
        public DataTemplate TextListItemDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The result is null when the matching template property was never set.
            return item is ActionButtonListItem ? ActionButtonListItemDataTemplate : TextListItemDataTemplate;
        }
    }
}
