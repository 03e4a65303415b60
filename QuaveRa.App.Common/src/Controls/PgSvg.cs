/*
 * Renders an SVG stored as an embedded resource onto a SkiaSharp canvas inside a Xamarin.Forms
 * ContentView. Bindable properties choose the assembly and resource, the fit mode, a drop shadow
 * and right-to-left mirroring, and each one uses the same change callback to schedule a repaint on
 * the main thread. The paint handler finds the assembly, builds the resource name and loads the
 * SVG. It then centers and scales the SVG into the surface, mirrors it if needed, and draws it
 * with or without a shadow. Subclasses can override the painting or the stream source.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// View for rendering SVG not supported in Android and iOS
    /// </summary>
	[DesignTimeVisible(true)]
    public class PgSvg : ContentView
    {
        /// <summary>
        /// Becomes the view's Content in the constructor, and every property change invalidates it
        /// so the paint handler runs again.
        /// </summary>
        protected readonly SKCanvasView CanvasView = new SKCanvasView();

        // Resource identification properties.
        public static readonly BindableProperty AssemblyNameProperty = BindableProperty.Create(nameof(AssemblyName), typeof(string), typeof(PgSvg), null, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        /// <summary>
        /// Null or empty means the assembly that declares the runtime type; otherwise it is matched
        /// against the simple names of the loaded assemblies.
        /// </summary>
        public string AssemblyName
        {
            get => (string)GetValue(AssemblyNameProperty);
            set
            {
                if (string.Equals(AssemblyName, value, StringComparison.Ordinal))
                    return;

                SetValue(AssemblyNameProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty StretchToFitProperty = BindableProperty.Create(nameof(StretchToFit), typeof(bool), typeof(PgSvg), null, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        /// <summary>
        /// When true, the width and height are scaled independently to fill the surface; when
        /// false, the smaller ratio is used so the aspect ratio is kept.
        /// </summary>
        public bool StretchToFit
        {
            get => (bool)GetValue(StretchToFitProperty);
            set
            {
                if (StretchToFit == value)
                    return;

                SetValue(StretchToFitProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ResourceIdProperty = BindableProperty.Create(nameof(ResourceId), typeof(string), typeof(PgSvg), null, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        /// <summary>
        /// Joined to the assembly's simple name with a dot, so assembly "Foo" and "Images.icon.svg"
        /// look up "Foo.Images.icon.svg".
        /// </summary>
        public string ResourceId
        {
            get => (string)GetValue(ResourceIdProperty);
            set
            {
                if (string.Equals(ResourceId, value, StringComparison.Ordinal))
                    return;

                SetValue(ResourceIdProperty, value);
                OnPropertyChanged();
            }
        }

        // Shadow properties
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(PgSvg), false, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set
            {
                if (HasShadow == value)
                    return;

                SetValue(HasShadowProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Passed as both the horizontal and vertical blur sigma of the drop shadow.
        /// </summary>
        public static readonly BindableProperty ShadowThicknessProperty = BindableProperty.Create(nameof(ShadowThickness), typeof(float), typeof(PgSvg), 4f, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        public float ShadowThickness
        {
            get => (float)GetValue(ShadowThicknessProperty);
            set
            {
                if (ShadowThickness == value)
                    return;

                SetValue(ShadowThicknessProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the RGB part matters, because the alpha is replaced with 0x1A when the shadow is
        /// drawn.
        /// </summary>
        public static readonly BindableProperty ShadowColorProperty = BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(PgSvg), Color.FromHex("#38464A"), BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set
            {
                if (ShadowColor == value)
                    return;

                SetValue(ShadowColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ShadowOffsetXProperty = BindableProperty.Create(nameof(ShadowOffsetX), typeof(int), typeof(PgSvg), 0, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        public int ShadowOffsetX
        {
            get => (int)GetValue(ShadowOffsetXProperty);
            set
            {
                if (ShadowOffsetX == value)
                    return;

                SetValue(ShadowOffsetXProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ShadowOffsetYProperty = BindableProperty.Create(nameof(ShadowOffsetY), typeof(int), typeof(PgSvg), 0, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        public int ShadowOffsetY
        {
            get => (int)GetValue(ShadowOffsetYProperty);
            set
            {
                if (ShadowOffsetY == value)
                    return;

                SetValue(ShadowOffsetYProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty IsRtlAwareProperty = BindableProperty.Create(nameof(IsRtlAware), typeof(bool), typeof(PgSvg), false, BindingMode.TwoWay, propertyChanged: RedrawCanvas);

        /// <summary>
        /// Mirroring happens only when this is true and the effective flow direction is also
        /// right-to-left.
        /// </summary>
        public bool IsRtlAware
        {
            get => (bool)GetValue(IsRtlAwareProperty);
            set
            {
                if (IsRtlAware == value)
                    return;

                SetValue(IsRtlAwareProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Zero padding and a transparent background let the canvas fill the view with nothing
        /// behind it; the view is also kept out of the accessibility tree.
        /// </summary>
        public PgSvg()
        {
            Padding = new Thickness(0);
            BackgroundColor = Color.Transparent;
            Content = CanvasView;

            CanvasView.PaintSurface += CanvasViewOnPaintSurface;

            AutomationProperties.SetIsInAccessibleTree(this, false);
        }

        /// <summary>
        /// The returned task is not awaited, so the setter returns before the invalidation runs; a
        /// bindable that is not a PgSvg is ignored by the null-conditional call.
        /// </summary>
        protected static void RedrawCanvas(BindableObject bindable, object oldvalue, object newvalue)
        {
            var svgIcon = bindable as PgSvg;

            // Redraw canvas
            Device.InvokeOnMainThreadAsync(() =>
            {
                svgIcon?.CanvasView.InvalidateSurface();
            });
        }

        protected virtual void CanvasViewOnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var canvas = args.Surface.Canvas;
            // Clearing first means that every early return below leaves a blank surface rather
            // than the previous frame.
            canvas.Clear();
            
            var assembly = string.IsNullOrEmpty(AssemblyName)
                ? GetType().Assembly
                : AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(a => a.GetName().Name == AssemblyName);

            if (assembly == null)
                return;

            if (string.IsNullOrEmpty(ResourceId)) 
                return;

            var resourcePath = $"{assembly.GetName().Name}.{ResourceId}";

            // Checking the manifest names first means a missing resource gives a blank view
            // instead of a null stream.
            if (!assembly.GetManifestResourceNames().Contains(resourcePath))
                return;

            using (var stream = GetSvgStream(assembly, resourcePath))
            {
                #region SKSvg
                // Tests the RightToLeft flag bit because EffectiveFlowDirection is a flags value.
                var isRtl = (((IVisualElementController)this).EffectiveFlowDirection & EffectiveFlowDirection.RightToLeft) == EffectiveFlowDirection.RightToLeft;

                //Load the SVG image
                var svg = new SKSvg();
                svg.Load(stream);
                
                // Calculate the scaling need to fit to screen
                var info = args.Info;
                // The origin moves to the surface center; after scaling, translating by the
                // negative ViewBox midpoint puts the SVG's center there.
                canvas.Translate(info.Width / 2f, info.Height / 2f);
                
                var bounds = svg.ViewBox;
                var xRatio = info.Width / bounds.Width;
                // Example: a 200x100 surface and a 50x50 ViewBox give xRatio 4 and yRatio 2, so
                // fit draws 100x100 centered and stretch draws 200x100.
                var yRatio = info.Height / bounds.Height;

                if (StretchToFit)
                {
                    canvas.Scale(xRatio, yRatio);
                }
                else
                {
                    var ratio = Math.Min(xRatio, yRatio);
                    canvas.Scale(ratio);
                }

                // find the pivot center point
                canvas.Translate(-bounds.MidX, -bounds.MidY);

                if (isRtl && IsRtlAware)
                {
                    // For a ViewBox starting at 0 with width 50, x maps to 50 - x before the
                    // midpoint shift, which mirrors about the center: x=0 lands at 25 and x=50
                    // lands at -25.
                    canvas.Translate(bounds.Width, 0);
                    canvas.Scale(-1, 1, 0, 0);
                }

                // Draw that image with a shadow
                if (HasShadow)
                {
                    // Goes through a hex string to turn the Forms color into an SKColor.
                    var skShadowColor = SKColor.Parse(ShadowColor.ToHex());
                    using (var paint = new SKPaint())
                    {
                        paint.ImageFilter =
                            SKImageFilter.CreateDropShadow((float)ShadowOffsetX, (float)ShadowOffsetY,
                                ShadowThickness, ShadowThickness, skShadowColor.WithAlpha(0x1A));
                        canvas.DrawPicture(svg.Picture, paint);
                    }
                }
                else
                {
                    canvas.DrawPicture(svg.Picture);
                }
                #endregion
            }
        }

        /// <summary>
        /// Override point for where the SVG bytes come from; the caller has already confirmed the
        /// name is in the manifest and disposes the stream.
        /// </summary>
        protected virtual Stream GetSvgStream(Assembly assembly, string resourceName)
        {
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
