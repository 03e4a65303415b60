/*
 * Draws by rebuilding: each size change or bindable property change clears the children and adds
 * one 1-unit-thick BoxView per line, vertical lines first, then horizontal. The static overrides
 * are read only at draw time. Setting one does not redraw a grid already on screen; it takes
 * effect on that grid's next size or property change. Each value comes from its override when that
 * override is set and overrides are in use; otherwise it comes from the bindable property.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Controls
{
    /// <summary>
    /// Developer overlay that draws a layout grid: thin minor lines every MinorInterval units and
    /// stronger major lines every MajorInterval units. The developer layout template lays it over
    /// a page; the layout grid config page changes the app-wide overrides, which every grid uses
    /// unless IgnoreOverrides is set (the config page's preview shows its own values).
    /// </summary>
    public class PgLayoutGrid : AbsoluteLayout
    {
        /// <summary>
        /// These are the bindable properties' default values, so an override that is null falls
        /// back to them through the properties.
        /// </summary>
        public const int MajorIntervalDefault = 64;
        public const int MinorIntervalDefault = 8;
        public const double GridOpacityDefault = 0.3;
        public static readonly Color MajorColorDefault = Color.Red;
        public static readonly Color MinorColorDefault = Color.Blue;

        /// <summary>
        /// Null means no override. Because these are static, a value set here reaches every grid
        /// that uses overrides.
        /// </summary>
        public static int? MajorIntervalOverride { get; set; }
        public static int? MinorIntervalOverride { get; set; }
        public static Color? MajorColorOverride { get; set; }
        public static Color? MinorColorOverride { get; set; }
        public static double? GridOpacityOverride { get; set; }
        /// <summary>
        /// Only a value of true hides the grids; both null and false let them draw.
        /// </summary>
        public static bool? Disabled { get; set; }

        /// <summary>
        /// Every property redraws through Redraw on change, so setting several properties in a row
        /// rebuilds the lines once per set.
        /// </summary>
        public static readonly BindableProperty IgnoreOverridesProperty = BindableProperty.Create(nameof(IgnoreOverrides), typeof(bool), typeof(PgLayoutGrid), false, propertyChanged: Redraw);
        public static readonly BindableProperty MajorIntervalProperty = BindableProperty.Create(nameof(MajorInterval), typeof(int), typeof(PgLayoutGrid), MajorIntervalDefault, propertyChanged: Redraw);
        public static readonly BindableProperty MinorIntervalProperty = BindableProperty.Create(nameof(MinorInterval), typeof(int), typeof(PgLayoutGrid), MinorIntervalDefault, propertyChanged: Redraw);
        public static readonly BindableProperty MajorColorProperty = BindableProperty.Create(nameof(MajorColor), typeof(Color), typeof(PgLayoutGrid), MajorColorDefault, propertyChanged: Redraw);
        public static readonly BindableProperty MinorColorProperty = BindableProperty.Create(nameof(MinorColor), typeof(Color), typeof(PgLayoutGrid), MinorColorDefault, propertyChanged: Redraw);
        public static readonly BindableProperty GridOpacityProperty = BindableProperty.Create(nameof(GridOpacity), typeof(double), typeof(PgLayoutGrid), GridOpacityDefault, propertyChanged: Redraw);

        public PgLayoutGrid()
        {
            // The overlay and each of its lines ignore touches, so the page underneath still
            // receives input.
            InputTransparent = true;
            // Width and Height are not positive before the first layout, so the first drawing that
            // produces lines happens from this handler.
            SizeChanged += (sender, args) => DrawLines();
        }

        public bool IgnoreOverrides { get => (bool)GetValue(IgnoreOverridesProperty); set => SetValue(IgnoreOverridesProperty, value); }
        public int MajorInterval { get => (int)GetValue(MajorIntervalProperty); set => SetValue(MajorIntervalProperty, value); }
        public int MinorInterval { get => (int)GetValue(MinorIntervalProperty); set => SetValue(MinorIntervalProperty, value); }
        public Color MajorColor { get => (Color)GetValue(MajorColorProperty); set => SetValue(MajorColorProperty, value); }
        public Color MinorColor { get => (Color)GetValue(MinorColorProperty); set => SetValue(MinorColorProperty, value); }
        public double GridOpacity { get => (double)GetValue(GridOpacityProperty); set => SetValue(GridOpacityProperty, value); }

        private static void Redraw(BindableObject bindable, object oldValue, object newValue) => ((PgLayoutGrid)bindable).DrawLines();

        private void DrawLines()
        {
            Children.Clear();

            // With IgnoreOverrides set, Disabled is not checked and only this instance's own
            // properties count.
            var useOverrides = !IgnoreOverrides;
            if (useOverrides && Disabled == true)
            {
                return;
            }

            var major = useOverrides ? MajorIntervalOverride ?? MajorInterval : MajorInterval;
            var minor = useOverrides ? MinorIntervalOverride ?? MinorInterval : MinorInterval;
            var majorColor = useOverrides ? MajorColorOverride ?? MajorColor : MajorColor;
            var minorColor = useOverrides ? MinorColorOverride ?? MinorColor : MinorColor;
            // Opacity is set on the whole layout, so the lines themselves are drawn at their
            // colour's full strength.
            Opacity = useOverrides ? GridOpacityOverride ?? GridOpacity : GridOpacity;

            // The children were already cleared above, so these early exits leave the grid empty.
            // A minor value of zero or less would otherwise loop forever, because x would never
            // grow.
            if (Width <= 0 || Height <= 0 || minor <= 0)
            {
                return;
            }

            // Example: Width 130, minor 8 and major 64 give lines at x = 0, 8, …, 128, which is 17
            // lines, of which 0, 64 and 128 are major.
            for (var x = 0; x <= Width; x += minor)
            {
                AddLine(new Rectangle(x, 0, 1, Height), IsMajor(x, major) ? majorColor : minorColor);
            }

            for (var y = 0; y <= Height; y += minor)
            {
                AddLine(new Rectangle(0, y, Width, 1), IsMajor(y, major) ? majorColor : minorColor);
            }
        }

        /// <summary>
        /// A major interval of zero or less makes no line major. If major is not a multiple of
        /// minor, only positions both intervals hit are major; for example minor 8 and major 20
        /// give majors at 0, 40 and 80.
        /// </summary>
        private static bool IsMajor(int position, int major) => major > 0 && position % major == 0;

        private void AddLine(Rectangle bounds, Color color)
        {
            var line = new BoxView { Color = color, InputTransparent = true };
            // No proportional flags are set, so the bounds are absolute units from the overlay's
            // top-left corner.
            SetLayoutBounds(line, bounds);
            Children.Add(line);
        }
    }
}
