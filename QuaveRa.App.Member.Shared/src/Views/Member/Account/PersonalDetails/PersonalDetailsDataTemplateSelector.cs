/*
 * Picks the row template for the personal details list: a CommandListItem gets
 * CommandListItemTemplate, and every other item, including null, gets TextListItemTemplate.
 */
using QuaveRa.App.Member.Shared.Models.ListItems;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails
{
    public class PersonalDetailsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CommandListItemTemplate { get; set; }
        public DataTemplate TextListItemTemplate { get; set; }
        
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is CommandListItem)
            {
                return CommandListItemTemplate;
            }
            
            // Fallback for anything that is not a CommandListItem, so new item types show as text
            // rows unless a branch is added above.
            return TextListItemTemplate;
        }
    }
}
