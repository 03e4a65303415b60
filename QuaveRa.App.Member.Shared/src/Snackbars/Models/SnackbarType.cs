/*
 * Tone of a snackbar; Neutral is value zero and so the enum's default.
 */
namespace QuaveRa.App.Member.Shared.Snackbars.Models
{
    public enum SnackbarType
    {
        Neutral,

        Positive,

        Negative,
    }
}
