/*
 * Lists four dialog icons. Info is value 0 and so the default for this type, while AlertAsync
 * defaults to Tick instead.
 */
namespace QuaveRa.App.Member.Shared.PopupDialog.Models
{
    public enum DialogIcons
    {
        Info,

        Tick,

        Exclamation,

        Error
    }
}
