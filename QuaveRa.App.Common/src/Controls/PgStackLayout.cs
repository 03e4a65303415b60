/*
 * A StackLayout whose Spacing starts at zero instead of the base default, and which copies the
 * nullable StyleSpacing property into Spacing whenever StyleSpacing is given a number.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgStackLayout : StackLayout
    {
        public static readonly BindableProperty StyleSpacingProperty = BindableProperty.Create(
            "StyleSpacing",
            typeof(double?),
            typeof(PgStackLayout),
            null,
            BindingMode.TwoWay,
            propertyChanged: StyleSpacingPropertyChanged);

        public double? StyleSpacing
        {
            get { return (double?)this.GetValue(StyleSpacingProperty); }
            set
            {
                if (double.Equals(this.StyleSpacing, value))
                {
                    return;
                }

                this.SetValue(StyleSpacingProperty, value);
                this.OnPropertyChanged(nameof(StyleSpacing));
            }
        }

        private static void StyleSpacingPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null StyleSpacing leaves Spacing as it is rather than resetting it. A double? that
            // has a value arrives boxed as a plain double, so any number that is set passes this
            // check.
            if (!(newvalue is double))
            {
                return;
            }

            double value = (double)newvalue;
            var control = (PgStackLayout)bindable;
            control.Spacing = value;
        }

        public PgStackLayout()
            : base()
        {
            // This runs after the base constructor, so a Spacing or StyleSpacing applied later
            // replaces the zero.
            this.Spacing = 0;
        }
    }
}
