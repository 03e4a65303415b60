/*
 * Carries the content of a one-button alert popup: title and description stay settable after
 * construction, while the button text and icon are fixed once the constructor assigns them.
 */
namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public class AlertPopupDialog : IPopupDialogBase
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ButtonText { get; }
        public DialogIcons Icon { get; }

        public AlertPopupDialog(string title, string description, string buttonText, DialogIcons icon)
        {
            Title = title;
            Description = description;
            ButtonText = buttonText;
            Icon = icon;
        }
    }
}
