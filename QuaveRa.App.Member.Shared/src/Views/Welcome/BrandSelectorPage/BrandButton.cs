/*
 * Holds a brand name, the text to show for it, and its icon.
 */
namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage
{
    public class BrandButton
    {
        public string Brand { get; set; }
        public string Text { get; set; }
        public string Icon { get; set; }
    }
}
