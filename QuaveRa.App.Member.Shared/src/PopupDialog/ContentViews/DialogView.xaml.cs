/*
 * Displays a popup dialog whose icon, icon tint and title can be set through bindable properties.
 * Each property's change callback writes the new value into controls declared in the XAML. The
 * icon choice becomes an embedded SVG resource id on TintedIcon, and the tint becomes its
 * foreground colour. A non-empty title replaces the Title label's text. The callbacks rely on
 * those controls existing, so InitializeComponent must have run first.
 */
using System;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DialogView
    {
        /// <summary>
        /// Prefix shared by every icon resource id; for example, the info icon resolves to
        /// "Resources.Svg.icon_info_circle.svg".
        /// </summary>
        private const string _resourceId = "Resources.Svg.";
        private static readonly string _infoIcon = $"{_resourceId}icon_info_circle.svg";
        private static readonly string _tickIcon = $"{_resourceId}icon_tick_circle.svg";
        private static readonly string _exclamationIcon = $"{_resourceId}icon_exclamation_hexagon.svg";
        private static readonly string _errorIcon = $"{_resourceId}icon_cross_circle.svg";

        #region Bindable Properties

        /// <summary>
        /// Changes run OnIconPropertyChanged, which swaps the SVG resource; setting the value it
        /// already holds triggers no callback.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(Icon),
            typeof(DialogIcons),
            typeof(DialogView),
            propertyChanged: OnIconPropertyChanged
        );

        public static readonly BindableProperty IconTintProperty = BindableProperty.Create(
            nameof(IconTint),
            typeof(Color),
            typeof(DialogView),
            propertyChanged: OnIconTintPropertyChanged
        );

        public static readonly BindableProperty TitleOverrideProperty = BindableProperty.Create(
            nameof(TitleOverride),
            typeof(string),
            typeof(DialogView),
            propertyChanged: OnTitleOverridePropertyChanged
        );

        #endregion

        public DialogView()
        {
            // Creates TintedIcon and Title, which the change callbacks write to.
            InitializeComponent();
        }

        #region Public Properties

        public DialogIcons Icon
        {
            get => (DialogIcons) GetValue(IconProperty);

            set
            {
                // Equal values return early, so neither SetValue nor the change callback runs.
                if (Icon == value) return;
                SetValue(IconProperty, value);
                OnPropertyChanged();
            }
        }

        public Color IconTint
        {
            get => (Color) GetValue(IconTintProperty);

            set
            {
                if (IconTint == value) return;
                SetValue(IconTintProperty, value);
                OnPropertyChanged();
            }
        }

        public string TitleOverride
        {
            get => (string) GetValue(TitleOverrideProperty);

            set
            {
                // Uses ordinal comparison, so titles that differ only by case count as different
                // and are applied.
                if (String.Equals(TitleOverride, value, StringComparison.Ordinal)) return;
                SetValue(TitleOverrideProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion

        #region Property Callbacks

        private static void OnIconPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The cast holds because the property is registered on DialogView.
            var control = (DialogView) bindable;

            if (newvalue is DialogIcons icon)
            {
                // Any enum value without a case here leaves the current icon resource unchanged.
                switch (icon)
                {
                    case DialogIcons.Info:
                        control.TintedIcon.ResourceId = _infoIcon;
                        break;

                    case DialogIcons.Tick:
                        control.TintedIcon.ResourceId = _tickIcon;
                        break;

                    case DialogIcons.Exclamation:
                        control.TintedIcon.ResourceId = _exclamationIcon;
                        break;

                    case DialogIcons.Error:
                        control.TintedIcon.ResourceId = _errorIcon;
                        break;
                }
            }
        }

        private static void OnIconTintPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (DialogView) bindable;

            if (newvalue is Color color)
            {
                control.TintedIcon.ForegroundColor = color;
            }
        }

        private static void OnTitleOverridePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (DialogView) bindable;

            // Null or empty titles are ignored, so clearing the override keeps the last title
            // shown rather than restoring the XAML text.
            if (newvalue is string title &&
                !String.IsNullOrEmpty(title))
            {
                control.Title.Text = title;
            }
        }
        #endregion
    }
}
