/*
 * Extends a simple list item with a description and a footnote and combines the two into
 * AccessibilityHelpText. Each text's setter also announces AccessibilityHelpText, since that value
 * is computed from both.
 */
namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    public class TextListItem : SimpleListItem
    {
        private string description;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, System.StringComparison.Ordinal)) return;
                description = value;
                RaisePropertyChanged(nameof(AccessibilityHelpText));
                RaisePropertyChanged();
            }
        }

        private string footnote;
        /// <summary>
        /// Gets or sets the footnote.
        /// </summary>
        /// <value>The footnote.</value>
        public string Footnote
        {
            get => footnote;
            set
            {
                if (string.Equals(footnote, value, System.StringComparison.Ordinal)) return;
                footnote = value;
                RaisePropertyChanged(nameof(AccessibilityHelpText));
                RaisePropertyChanged();
            }
        }

        private bool isFixedRtlFormat;
        public bool IsFixedRtlFormat
        {
            get => isFixedRtlFormat;
            set
            {
                if (isFixedRtlFormat == value) return;
                isFixedRtlFormat = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// When both texts are non-empty they are joined with ". ", so Description "Open now" and
        /// Footnote "Till 9" give "Open now. Till 9"; when either is null or empty, Description is
        /// returned, or Footnote if Description is null.
        /// </summary>
        public override string AccessibilityHelpText => string.IsNullOrEmpty(Footnote) || string.IsNullOrEmpty(Description) ? Description ?? Footnote : Description + ". " + Footnote;
    }
}
