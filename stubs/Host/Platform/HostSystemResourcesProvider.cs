// Stand-in for Xamarin.Forms' Android system resources: the device text styles that Device.Styles names.
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QuaveRa.Host.Platform
{
    public sealed class HostSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // The sizes are fixed, where Xamarin.Forms on Android takes each style from the device
            // theme's text appearance.
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = TextStyle(24),
                [Device.Styles.SubtitleStyleKey] = TextStyle(16),
                [Device.Styles.BodyStyleKey] = TextStyle(14),
                [Device.Styles.CaptionStyleKey] = TextStyle(12),
                [Device.Styles.ListItemTextStyleKey] = TextStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = TextStyle(14)
            };
        }

        private static Style TextStyle(double fontSize)
        {
            return new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } }
            };
        }
    }
}
