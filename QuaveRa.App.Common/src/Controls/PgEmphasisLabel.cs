/*
 * Recomputes its display whenever Text, EmphasisText or EmphasisStyle changes, by overriding
 * OnPropertyChanged to call UpdateEmphasis. That method splits Text into alternating plain and
 * emphasised spans placed in FormattedText. When there is nothing to emphasise, it clears
 * FormattedText and writes the plain text back. The _updating flag stops that write-back from
 * re-entering the method through OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// Label that shows every occurrence of EmphasisText inside Text (ignoring case) in
    /// EmphasisStyle, e.g. the search text inside a result.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgEmphasisLabel : PgLabel
    {
        public static readonly BindableProperty EmphasisTextProperty = BindableProperty.Create(
            nameof(EmphasisText),
            typeof(string),
            typeof(PgEmphasisLabel),
            default(string));

        public static readonly BindableProperty EmphasisStyleProperty = BindableProperty.Create(
            nameof(EmphasisStyle),
            typeof(Style),
            typeof(PgEmphasisLabel));

        private bool _updating;

        public string EmphasisText
        {
            get => (string)GetValue(EmphasisTextProperty);
            set
            {
                if (string.Equals(EmphasisText, value, StringComparison.Ordinal))
                    return;
                SetValue(EmphasisTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Style EmphasisStyle
        {
            get => (Style)GetValue(EmphasisStyleProperty);
            set
            {
                if (Equals(EmphasisStyle, value))
                    return;
                SetValue(EmphasisStyleProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // The bindable-property system reports changes through OnPropertyChanged too, so
            // values set by bindings also reach UpdateEmphasis.
            if (propertyName == TextProperty.PropertyName ||
                propertyName == EmphasisTextProperty.PropertyName ||
                propertyName == EmphasisStyleProperty.PropertyName)
            {
                UpdateEmphasis();
            }
        }

        /// <summary>
        /// Without an emphasis found in the text, the plain text shows.
        /// </summary>
        private void UpdateEmphasis()
        {
            if (_updating)
                return;

            _updating = true;
            try
            {
                var text = Text;
                var emphasis = EmphasisText;
                // Null or empty text or emphasis is treated as no match.
                var index = string.IsNullOrEmpty(text) || string.IsNullOrEmpty(emphasis)
                    ? -1
                    : text.IndexOf(emphasis, StringComparison.OrdinalIgnoreCase);

                if (index < 0)
                {
                    // When ForceUpper is set, the written-back text is upper-cased. The write
                    // raises OnPropertyChanged again, where _updating makes UpdateEmphasis return
                    // at once.
                    FormattedText = null;
                    ((Label)this).Text = ForceUpper ? text?.ToUpperInvariant() : text;
                    return;
                }

                var formattedText = new FormattedString();
                var start = 0;
                // Example: Text "Yoga class" with EmphasisText "GA" matches at index 2, giving a
                // plain "Yo" and an emphasised "ga" in the text's own casing. There is no further
                // match from index 4, so the tail " class" is added after the loop.
                while (index >= 0)
                {
                    AddSpan(formattedText.Spans, text.Substring(start, index - start));
                    AddSpan(formattedText.Spans, text.Substring(index, emphasis.Length), EmphasisStyle);
                    // A non-empty emphasis moves start forward by at least one character, so the
                    // loop always ends.
                    start = index + emphasis.Length;
                    index = text.IndexOf(emphasis, start, StringComparison.OrdinalIgnoreCase);
                }

                AddSpan(formattedText.Spans, text.Substring(start));
                FormattedText = formattedText;
            }
            finally
            {
                // Reset in finally, so an exception while building spans does not leave later
                // updates blocked.
                _updating = false;
            }
        }
    }
}
