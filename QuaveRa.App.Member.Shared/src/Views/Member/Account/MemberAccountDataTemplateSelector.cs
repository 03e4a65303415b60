/*
 * Chooses the row template for each account menu item by checking its flags and type in a fixed
 * order. An item that is not a NavigationMenuItem, or that matches no check, gets
 * DefaultDataTemplate.
 */
using QuaveRa.App.Member.Shared.Models.Navigation;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account
{
    /// <summary>
    /// Picks the account menu row template: log out (destructive), disabled, badge (inbox),
    /// detailed (legacy live chat) or the default row. The first match wins.
    /// </summary>
    public class MemberAccountDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// An unset template makes the selector return null for its case.
        /// </summary>
        public DataTemplate BadgeDataTemplate { get; set; }

        public DataTemplate DetailedDataTemplate { get; set; }

        public DataTemplate DefaultDataTemplate { get; set; }

        public DataTemplate LogOutDataTemplate { get; set; }

        public DataTemplate DisabledDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item or any other type falls through to the default template.
            if (item is NavigationMenuItem menuItem)
            {
                // Destructive is checked first, so a disabled destructive item still gets
                // LogOutDataTemplate.
                if (menuItem.IsDestructive)
                {
                    return LogOutDataTemplate;
                }

                // Disabled is checked before the type checks, so a disabled badge item gets the
                // disabled template, not the badge one.
                if (!menuItem.IsEnabled)
                {
                    return DisabledDataTemplate;
                }

                if (menuItem is BadgeNavigationMenuItem)
                {
                    return BadgeDataTemplate;
                }

                if (menuItem is DetailedNavigationMenuItem)
                {
                    return DetailedDataTemplate;
                }
            }

            return DefaultDataTemplate;
        }
    }
}
