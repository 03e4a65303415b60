/*
 * Read-only snackbar message: its text and its neutral, positive or negative type.
 */
namespace QuaveRa.App.Member.Shared.Snackbars.Models
{
    public interface ISnackbar
    {
        SnackbarType Type { get; }

        string Text { get; }
    }
}
