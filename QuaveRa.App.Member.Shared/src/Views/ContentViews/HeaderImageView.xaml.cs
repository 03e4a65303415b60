/*
 * Gives a header view three bindable properties, an image URL, a title and a tint, and makes the
 * view itself the binding context of its XAML content so that child elements bind straight to
 * them. Each setter ignores a value equal to the current one, stores it through SetValue, then
 * raises a change notification named after the property.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    public partial class HeaderImageView
    {
        public static readonly BindableProperty ImageUrlProperty =
            BindableProperty.Create(
                nameof(ImageUrl),
                typeof(string),
                typeof(HeaderImageView));

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title),
                typeof(string),
                typeof(HeaderImageView));

        /// <summary>
        /// The default is a double literal because the getter unboxes the stored value with a cast
        /// to double.
        /// </summary>
        public static readonly BindableProperty TintProperty =
            BindableProperty.Create(
                nameof(Tint),
                typeof(double),
                typeof(HeaderImageView),
                defaultValue: 0.0);

        public string ImageUrl
        {
            set
            {
                // Ordinal comparison means strings that differ only in case count as a change; two
                // nulls count as equal and return early.
                if (string.Equals(ImageUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(ImageUrlProperty, value);
                OnPropertyChanged();
            }
            get => (string)GetValue(ImageUrlProperty);
        }

        public string Title
        {
            set
            {
                if (string.Equals(Title, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
            get => (string)GetValue(TitleProperty);
        }

        public double Tint
        {
            set
            {
                // Exact floating-point equality: NaN never equals itself, so assigning NaN always
                // goes through.
                if (Tint == value)
                {
                    return;
                }

                SetValue(TintProperty, value);
                OnPropertyChanged();
            }
            get => (double)GetValue(TintProperty);
        }

        public HeaderImageView()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which creates Content. Setting the binding
            // context on Content rather than on the view leaves the view's own context inherited
            // from its parent, while children resolve ImageUrl, Title and Tint against this
            // instance.
            Content.BindingContext = this;
        }
    }
}
