/*
 * Declares the title and description that popup dialog models share.
 */
namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public interface IPopupDialogBase
    {
        string Title { get; }

        string Description { get; }
    }
}
