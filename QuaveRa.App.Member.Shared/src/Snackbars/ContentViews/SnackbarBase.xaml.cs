/*
 * Holds a snackbar view's display settings (background color, message text, text color, icon id
 * and icon color) as bindable properties that the view's markup can bind to. Each setter returns
 * early when the new value equals the current one. Otherwise it stores the value with SetValue and
 * then calls OnPropertyChanged, which takes the calling property's name. The constructor loads the
 * markup-defined content.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Snackbars.ContentViews
{
    public partial class SnackbarBase
    {
        #region Members

        /// <summary>
        /// The registered name "SnackbarColor" differs from the field name; XAML looks up the
        /// field SnackbarColorProperty, so that field refers to the same property.
        /// </summary>
        public static readonly BindableProperty SnackbarProperty = BindableProperty.Create("SnackbarColor", typeof(Color), typeof(SnackbarBase));
        public static readonly BindableProperty SnackbarColorProperty = SnackbarProperty;
        /// <summary>
        /// Registered with no default value or change callback, so the text starts as null until a
        /// setter or binding supplies it.
        /// </summary>
        public static readonly BindableProperty SnackbarTextProperty = BindableProperty.Create("SnackbarText", typeof(string), typeof(SnackbarBase));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create("TextColor", typeof(Color), typeof(SnackbarBase));
        public static readonly BindableProperty IconIdProperty = BindableProperty.Create("IconId", typeof(string), typeof(SnackbarBase));
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create("IconColor", typeof(Color), typeof(SnackbarBase));

        public Color SnackbarColor
        {
            get => (Color)GetValue(SnackbarProperty);

            set
            {
                // Color equality compares component values, so assigning an identical color stores
                // nothing and raises no notification.
                if (SnackbarColor == value)
                {
                    return;
                }

                SetValue(SnackbarProperty, value);
                // With no argument, the caller's member name is used, so listeners are told
                // "SnackbarColor".
                OnPropertyChanged();
            }
        }

        public string SnackbarText
        {
            get => (string)GetValue(SnackbarTextProperty);

            set
            {
                // Ordinal comparison means a case-only change, such as "Saved" to "saved", counts
                // as new text, while two nulls are equal and skip the update.
                if (string.Equals(SnackbarText, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(SnackbarTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);

            set
            {
                if (TextColor == value)
                {
                    return;
                }

                SetValue(TextColorProperty, value);
                OnPropertyChanged();
            }
        }

        public string IconId
        {
            get => (string)GetValue(IconIdProperty);

            set
            {
                // The same ordinal rule as the text applies: null and "" differ, so switching
                // between them does update IconId.
                if (string.Equals(IconId, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(IconIdProperty, value);
                OnPropertyChanged();
            }
        }

        public Color IconColor
        {
            get => (Color)GetValue(IconColorProperty);

            set
            {
                if (IconColor == value)
                {
                    return;
                }

                SetValue(IconColorProperty, value);
                OnPropertyChanged();
            }
        }
        #endregion Members

        public SnackbarBase()
        {
            // Builds the view's content from its markup; this must run before the view is shown.
            InitializeComponent();
        }
    }
}
