/*
 * A base view for SkiaSharp-drawn controls that chooses a typeface for a text paint from bindable
 * properties. SetTextFont prefers an embedded font when both FontResourceName and AssemblyName are
 * set. It finds the loaded assembly with that simple name, maps FontResourceName through the
 * resource dictionary service to a resource path, and loads that manifest resource as an
 * SKTypeface. Otherwise, if FontFamily is set, it asks Skia for a family whose name also comes
 * from that service. Every property change calls RedrawCanvas, which does nothing here.
 */
namespace QuaveRa.App.Common.Controls
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;

    using Prism.Ioc;

    using QuaveRa.App.Common.Ioc;
    using QuaveRa.App.Common.Services;

    using SkiaSharp;

    using Xamarin.Forms;

    public class PgSkiaSharpCustomFontControl : ContentView
    {
        private static IContainerProvider Container => ContainerProvider.Container;

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
           nameof(FontFamily),
           typeof(object),
           typeof(NumberedBullet),
           null,
           BindingMode.TwoWay,
           propertyChanged: RedrawCanvas);

        public object FontFamily
        {
            get { return this.GetValue(FontFamilyProperty); }
            set
            {
                if (object.Equals(this.FontFamily, value))
                {
                    return;
                }

                this.SetValue(FontFamilyProperty, value);
                this.OnPropertyChanged(nameof(FontFamily));
            }
        }

        public static readonly BindableProperty AssemblyNameProperty = BindableProperty.Create(
            nameof(AssemblyName),
            typeof(string),
            typeof(PgSvg),
            null,
            BindingMode.TwoWay,
            propertyChanged: RedrawCanvas);

        public string AssemblyName
        {
            get { return (string)this.GetValue(AssemblyNameProperty); }
            set
            {
                if (string.Equals(this.AssemblyName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.SetValue(AssemblyNameProperty, value);
                this.OnPropertyChanged(nameof(AssemblyName));
            }
        }

        public static readonly BindableProperty FontResourceNameProperty = BindableProperty.Create(
           nameof(FontResourceName),
           typeof(object),
           typeof(NumberedBullet),
           null,
           BindingMode.TwoWay,
           propertyChanged: RedrawCanvas);

        public object FontResourceName
        {
            get { return this.GetValue(FontResourceNameProperty); }
            set
            {
                if (object.Equals(this.FontResourceName, value))
                {
                    return;
                }

                this.SetValue(FontResourceNameProperty, value);
                this.OnPropertyChanged(nameof(FontResourceName));
            }
        }

        protected SKTypeface GetTypefaceFromResource()
        {
            // SingleOrDefault throws if more than one loaded assembly has that simple name; with
            // no match the method returns null and the paint is left unchanged.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(a => a.GetName().Name == this.AssemblyName);

            if (assembly == null)
            {
                return null;
            }

            // For example, if AssemblyName is "Lib" and the service returns "Fonts.Title.ttf", the
            // manifest name looked up is "Lib.Fonts.Title.ttf".
            var resourcePath = assembly.GetName().Name + "." + this.GetResourceName(this.FontResourceName);

            // An unknown resource name returns null here, before any stream is opened.
            if (!assembly.GetManifestResourceNames().Contains(resourcePath))
            {
                return null;
            }

            var stream = assembly.GetManifestResourceStream(resourcePath);
            try
            {
                // Any exception while loading yields null, so the paint keeps whatever typeface it
                // already had.
                return SKTypeface.FromStream(stream, 0);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string GetResourceName(object resource)
        {
            // The service is resolved from the shared container on every call, so the container
            // must be set up before any font is applied.
            var xamlResourceDictionaryService = Container.Resolve<IXamlResourceDictionaryService>();
            return xamlResourceDictionaryService.GetResource<string>(resource);
        }

        protected static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
        }

        /// <summary>
        /// When both embedded-font properties are set but loading fails, FontFamily is not tried;
        /// the paint keeps its current typeface.
        /// </summary>
        protected void SetTextFont(ref SKPaint textPaint)
        {
            if (this.FontResourceName != null && this.AssemblyName != null)
            {
                var customTypeface = this.GetTypefaceFromResource();

                if (customTypeface != null)
                {
                    textPaint.Typeface = customTypeface;
                }
            }
            else if (this.FontFamily != null)
            {
                // The family name is whatever string the resource dictionary service returns for
                // the FontFamily value.
                textPaint.Typeface = SKTypeface.FromFamilyName(this.GetResourceName(this.FontFamily));
            }
        }
    }
}
