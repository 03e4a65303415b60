namespace QuaveRa.App.Common.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using FFImageLoading.Svg.Forms;
    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgSvgCachedImage : SvgCachedImage
    {
        #region Events and Property Changed Methods

        /// <summary>
        /// The Bindable property for Svg View Assembly Name
        /// </summary>
        public static readonly BindableProperty AssemblyNameProperty = BindableProperty.Create(
            nameof(AssemblyName),
            typeof(string),
            typeof(PgSvgCachedImage),
            null,
            BindingMode.OneWay,
            propertyChanged: UpdateImageSource);

        /// <summary>
        /// Svg View Assembly Name
        /// </summary>
        public string AssemblyName
        {
            get => (string)GetValue(AssemblyNameProperty);
            set
            {
                if (string.Equals(AssemblyName, value)) return;
                SetValue(AssemblyNameProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Bindable property for Svg View ResourceId
        /// </summary>
        public static readonly BindableProperty ResourceIdProperty = BindableProperty.Create(
            nameof(ResourceId),
            typeof(string),
            typeof(PgSvgCachedImage),
            null,
            BindingMode.OneWay,
            propertyChanged: UpdateImageSource);

        /// <summary>
        /// Svg View ResourceId
        /// </summary>
        public string ResourceId
        {
            get => (string)GetValue(ResourceIdProperty);
            set
            {
                if (string.Equals(ResourceId, value)) return;
                SetValue(ResourceIdProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The Bindable property for ForegroundColor
        /// </summary>
        public static readonly BindableProperty ForegroundColorProperty = BindableProperty.Create(
            nameof(ForegroundColor),
            typeof(Color?),
            typeof(PgSvgCachedImage),
            null,
            BindingMode.OneWay,
            propertyChanged: ForegroundColorPropertyChanged);

        /// <summary>
        /// ForegroundColor
        /// </summary>
        public Color? ForegroundColor
        {
            get => (Color?)GetValue(ForegroundColorProperty);
            set
            {
                if (Equals(ForegroundColor, value)) return;
                SetValue(ForegroundColorProperty, value);
                OnPropertyChanged();
            }
        }

        private static void ForegroundColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is PgSvgCachedImage pgSvg)
            {
                pgSvg.ForegroundColor = (Color?)newvalue;
                pgSvg.UpdateForegroundColour();
            }
        }

        /// <summary>
        /// This is a delegate function so when we assigned the ResourceId or AssemblyName we subscribe to the Source property so we can update the svg.
        /// </summary>
        private static void UpdateImageSource(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is PgSvgCachedImage pgSvg)
            {
                // A change to either AssemblyName or ResourceId rebuilds Source, so setting both
                // rebuilds it twice.
                pgSvg.UpdateImageSourceFromResourceId();
            }
        }

        /// <summary>
        /// Method to update the underlying Source property of the Svg View.
        /// </summary>
        public void UpdateImageSourceFromResourceId()
        {
            var s = !string.IsNullOrEmpty(AssemblyName) ? $"resource://{AssemblyName}.{ResourceId}?assembly={AssemblyName}" : $"resource://{ResourceId}";
            Source = (ImageSource)s;
        }
        #endregion

        private void UpdateForegroundColour()
        {
            if (ForegroundColor.HasValue)
            {
                // Only the exact text fill="white" in the SVG is recoloured. Any other fill
                // spelling or colour keeps its original value.
                ReplaceStringMap = new Dictionary<string, string>
                {
                    { "fill=\"white\"", GetRGBFill(ForegroundColor.Value)}
                };
            }
            else
            {
                // Clearing the colour drops the map so the SVG is drawn with its own colours.
                ReplaceStringMap = null;
            }
        }

        /// <summary>
        /// Converts a XF color to a rgb string representing this colour
        /// </summary>
        /// <param name="color">The original colour</param>
        /// <returns>The color string</returns>
        public static string GetRGBFill(Xamarin.Forms.Color color)
        {
            // Components in the 0 to 1 range are scaled to 0 to 255 and truncated: 1.0 gives 255,
            // 0.5 gives 127.
            int red = (int)(color.R * 255);
            int green = (int)(color.G * 255);
            int blue = (int)(color.B * 255);
            return string.Format("fill=\"rgb({0},{1},{2})\"", red, green, blue);
        }
    }
}
