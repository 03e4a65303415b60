/*
 * Shows an SVG resource recolored with an optional ForegroundColor. GetSvgStream passes the stream
 * from the base class through an SvgTinter when a color is set. Changing the color calls
 * RedrawCanvas only after the new value has been stored.
 */
using System.IO;
using System.Reflection;
using QuaveRa.App.Common.Tinters;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgTintedSvg : PgSvg
    {
        public static readonly BindableProperty ForegroundColorProperty =
            BindableProperty.Create(
                nameof(ForegroundColor),
                typeof(Color?),
                typeof(PgSvg),
                defaultValue: null,
                propertyChanged: ForegroundColorPropertyChanged);

        public Color? ForegroundColor
        {
            get => (Color?)GetValue(ForegroundColorProperty);

            set
            {
                if (Equals(ForegroundColor, value))
                {
                    return;
                }

                SetValue(ForegroundColorProperty, value);
                OnPropertyChanged();
            }
        }

        private static void ForegroundColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is PgTintedSvg tintedSvg)
            {
                tintedSvg.ForegroundColor = (Color?)newvalue;
                // This runs after the new value is in place, so any stream fetched through
                // GetSvgStream from this point on is tinted with it.
                RedrawCanvas(bindable, null, null);
            }
        }

        protected override Stream GetSvgStream(Assembly assembly, string resourceName)
        {
            var svgStream = base.GetSvgStream(assembly, resourceName);
            return ChangeForegroundColor(svgStream);
        }

        private Stream ChangeForegroundColor(Stream stream)
        {
            // A null color returns the base stream unchanged, with no tinting.
            if (ForegroundColor != null)
            {
                var tinter = new SvgTinter(ForegroundColor.GetValueOrDefault());
                return tinter.TintSvg(stream);
            }

            return stream;
        }
    }
}
