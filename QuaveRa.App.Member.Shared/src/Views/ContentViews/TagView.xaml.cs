/*
 * A frame-based tag control whose title, frame style and label style are bindable properties; each
 * setter skips unchanged values, and SetValue then fires a static callback that pushes the new
 * value onto the view or its inner TagLabel.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    public partial class TagView : PgFlatFrame
    {
        /// <summary>
        /// Defaults to null with two-way binding; the change callback copies the text into
        /// TagLabel.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(TagView), null, BindingMode.TwoWay, null, TitlePropertyChanged);
        public static readonly BindableProperty BackgroundStyleProperty = BindableProperty.Create("BackgroundStyle", typeof(Style), typeof(TagView), null, BindingMode.TwoWay, null, BackgroundStylePropertyChanged);
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create("TextStyle", typeof(Style), typeof(TagView), null, BindingMode.TwoWay, null, TextStylePropertyChanged);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                // Setting the current value does nothing; otherwise the parameterless
                // OnPropertyChanged reports the caller's name, Title.
                if (string.Equals(Title, value))
                {
                    return;
                }

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public Style BackgroundStyle
        {
            get => (Style)GetValue(BackgroundStyleProperty);
            set
            {
                if (Equals(BackgroundStyle, value))
                {
                    return;
                }

                SetValue(BackgroundStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set
            {
                if (Equals(TextStyle, value))
                {
                    return;
                }

                SetValue(TextStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public TagView()
        {
            // Creates TagLabel, which the Title and TextStyle callbacks write to.
            InitializeComponent();
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null new value fails the type test, so clearing Title keeps the label's previous
            // text.
            if (newValue is string title && bindable is TagView tag)
            {
                tag.TagLabel.Text = title;
            }
        }

        private static void BackgroundStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is Style style && bindable is TagView tag)
            {
                // This style is applied to the frame itself; a null value leaves the frame's
                // current style in place.
                tag.Style = style;
            }
        }

        private static void TextStylePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue is Style style && bindable is TagView tag)
            {
                // Only the inner label is restyled, and a null value leaves its current style
                // unchanged.
                tag.TagLabel.Style = style;
            }
        }
    }
}
