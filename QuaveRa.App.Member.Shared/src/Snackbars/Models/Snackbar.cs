/*
 * Immutable snackbar message whose text and type are fixed by the constructor.
 */
namespace QuaveRa.App.Member.Shared.Snackbars.Models
{
    public class Snackbar : ISnackbar
    {
        public string Text { get; }

        public SnackbarType Type { get; }

		public Snackbar(string text, SnackbarType type)
        {
            Type = type;
            Text = text;
        }
    }
}
