/*
 * ViewCell that carries a bindable SelectedBackgroundColor, which defaults to Color.Default.
 * Nothing in this class applies the colour, so renderers or styles must read it.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgHighlightViewCell : ViewCell
    {
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create("SelectedBackgroundColor",
                                    typeof(Color),
                                    typeof(PgHighlightViewCell),
                                    Color.Default);

        public Color SelectedBackgroundColor
        {
            get => (Color)GetValue(SelectedBackgroundColorProperty);
            set
            {
                // Equal colours return early, so PropertyChanged is raised only for a real change.
                if (SelectedBackgroundColor == value)
                    return;

                SetValue(SelectedBackgroundColorProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
