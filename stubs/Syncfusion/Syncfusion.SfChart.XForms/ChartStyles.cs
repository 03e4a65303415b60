// Stands in for Syncfusion SfChart's style and colour classes: the values the XAML sets on axes and series.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class ChartLineStyle : BindableObject
    {
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(
            nameof(StrokeWidth), typeof(double), typeof(ChartLineStyle), 1d);

        public static readonly BindableProperty StrokeColorProperty = BindableProperty.Create(
            nameof(StrokeColor), typeof(Color), typeof(ChartLineStyle), Color.Gray);

        public double StrokeWidth
        {
            get => (double)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }

        public Color StrokeColor
        {
            get => (Color)GetValue(StrokeColorProperty);
            set => SetValue(StrokeColorProperty, value);
        }
    }

    /// <summary>The small marks at each axis label; held only, not drawn here.</summary>
    public class ChartAxisTickStyle : ChartLineStyle
    {
    }

    /// <summary>How axis labels are written. An Element so that FontFamily can take a DynamicResource.</summary>
    public class ChartAxisLabelStyle : Element
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(ChartAxisLabelStyle), Color.Default);

        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(
            nameof(FontAttributes), typeof(FontAttributes), typeof(ChartAxisLabelStyle), FontAttributes.None);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize), typeof(double), typeof(ChartAxisLabelStyle), 12d);

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
            nameof(FontFamily), typeof(string), typeof(ChartAxisLabelStyle));

        public static readonly BindableProperty LabelFormatProperty = BindableProperty.Create(
            nameof(LabelFormat), typeof(string), typeof(ChartAxisLabelStyle));

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public FontAttributes FontAttributes
        {
            get => (FontAttributes)GetValue(FontAttributesProperty);
            set => SetValue(FontAttributesProperty, value);
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        /// <summary>Format of a numeric label: a composite format ("{0} h") or a numeric one ("0.#").</summary>
        public string LabelFormat
        {
            get => (string)GetValue(LabelFormatProperty);
            set => SetValue(LabelFormatProperty, value);
        }
    }

    public class ChartColorCollection : List<Color>
    {
    }

    /// <summary>
    /// This stub has only these two palettes, and Default gives one fixed colour; SfChart's
    /// ChartColorPalette has Metro, Natural, Pastel, Custom and None instead.
    /// </summary>
    public enum ChartColorPalette
    {
        /// <summary>One colour for every column.</summary>
        Default,
        /// <summary>The colours of CustomBrushes, one per data point in turn.</summary>
        Custom
    }

    public class ChartColorModel : BindableObject
    {
        public static readonly BindableProperty PaletteProperty = BindableProperty.Create(
            nameof(Palette), typeof(ChartColorPalette), typeof(ChartColorModel), ChartColorPalette.Default);

        public static readonly BindableProperty CustomBrushesProperty = BindableProperty.Create(
            nameof(CustomBrushes), typeof(IList<Color>), typeof(ChartColorModel));

        public ChartColorPalette Palette
        {
            get => (ChartColorPalette)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        public IList<Color> CustomBrushes
        {
            get => (IList<Color>)GetValue(CustomBrushesProperty);
            set => SetValue(CustomBrushesProperty, value);
        }

        internal Color ColorAt(int index, Color fallback) =>
            Palette == ChartColorPalette.Custom && CustomBrushes != null && CustomBrushes.Count > 0
                ? CustomBrushes[index % CustomBrushes.Count]
                : fallback;
    }
}
