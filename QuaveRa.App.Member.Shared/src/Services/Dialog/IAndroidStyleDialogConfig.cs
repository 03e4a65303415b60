/*
 * Nullable Android style id for dialogs; null means no style id is set.
 */
namespace QuaveRa.App.Member.Shared.Services.Dialog
{
    public interface IAndroidStyleDialogConfig
    {
        int? AndroidStyleId { get; set; }
    }
}
