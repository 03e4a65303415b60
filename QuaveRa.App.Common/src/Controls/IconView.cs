/*
 * A view holding two bindable values, a foreground colour and a source string, with no drawing
 * code of its own. Each setter returns early when the value is unchanged; otherwise it stores the
 * value and raises a change notification for that property.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class IconView : View
    {
        public static readonly BindableProperty ForegroundProperty = BindableProperty.Create(
            nameof(Foreground),
            typeof(Color),
            typeof(IconView),
            defaultValue: default(Color));

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(
            nameof(Source),
            typeof(string),
            typeof(IconView));

        public Color Foreground
        {
            get => (Color) GetValue(ForegroundProperty);
            set
            {
                if (Foreground == value) return;
                SetValue(ForegroundProperty, value);
                OnPropertyChanged();
            }
        }

        public string Source
        {
            get => (string) GetValue(SourceProperty);
            set
            {
                // string.Equals treats two nulls as equal, so setting an already-null Source to
                // null writes nothing.
                if (string.Equals(Source, value)) return;
                SetValue(SourceProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
