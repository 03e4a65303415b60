/*
 * Picks the card template for each inbox item by testing the item's runtime model type. The four
 * templates are assigned from outside through the public properties.
 */
using QuaveRa.App.Member.Shared.Models.Messaging;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Inbox
{
    public class InboxDataTemplateSelector : DataTemplateSelector
    {
        #region Public Properties

        public DataTemplate DefaultDataTemplate { get; set; }

        public DataTemplate ImageCardDataTemplate { get; set; }

        public DataTemplate BannerCardDataTemplate { get; set; }

        public DataTemplate ClassicCardDataTemplate { get; set; }

        #endregion

        #region Protected Methods

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is BannerCardModel)
            {

                return BannerCardDataTemplate;
            }

            if (item is ClassicCardModel)
            {

                return ClassicCardDataTemplate;
            }

            if (item is ImageCardModel)
            {

                return ImageCardDataTemplate;
            }

            // Any other item, null included, falls through to the default template. A property
            // left unset returns null.
            return DefaultDataTemplate;
        }

        #endregion
    }
}
