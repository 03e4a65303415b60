/*
 * Picks each app-preferences list row's template: switch items get the switch template, everything
 * else the text template.
 */
using QuaveRa.App.Member.Shared.Models.ListItems;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.AppPreferences
{
    public class AppPreferencesDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SwitchListItemTemplate { get; set; }
        public DataTemplate TextListItemTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any other item, including null, falls through to the text template.
            if (item is SwitchListItem)
                return SwitchListItemTemplate;
            else
                return TextListItemTemplate;
        }
    }
}
