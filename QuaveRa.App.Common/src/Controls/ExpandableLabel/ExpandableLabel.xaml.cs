/*
 * A text block that switches between a short label and a full label, with a link label for the
 * toggle. The named elements FullLabel, ShortLabel and ShowMoreShowLessLabel are flipped by the
 * click handler. After a flip, the link reads ShowLessText while the full label is visible and
 * ShowMoreText otherwise. The OnPropertyChanged override copies only ShowMoreText to the link as
 * it changes.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls.ExpandableLabel
{
    public partial class ExpandableLabel : PgStackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ExpandableLabel));

        public static readonly BindableProperty ShowLessTextProperty = BindableProperty.Create(nameof(ShowLessText), typeof(string), typeof(ExpandableLabel));

        public static readonly BindableProperty ShowMoreTextProperty = BindableProperty.Create(nameof(ShowMoreText), typeof(string), typeof(ExpandableLabel));

        public string ShowLessText
        {
            get => (string)GetValue(ShowLessTextProperty);
            set
            {
                // Returns early on an equal value, so no extra change is raised; the static
                // string.Equals accepts null on either side.
                if (string.Equals(ShowLessText, value)) return;
                SetValue(ShowLessTextProperty, value);
                OnPropertyChanged();
            }
        }

        public string ShowMoreText
        {
            get => (string)GetValue(ShowMoreTextProperty);
            set
            {
                if (string.Equals(ShowMoreText, value)) return;
                SetValue(ShowMoreTextProperty, value);
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                if (string.Equals(Text, value)) return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public ExpandableLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindableObject.SetValue calls this with the bindable property's name, so values set
        /// through bindings, which skip the CLR setter, also reach this method.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only a ShowMoreText change updates the link at once; a new ShowLessText appears on
            // the next toggle.
            if (propertyName == ShowMoreTextProperty.PropertyName)
            {
                ShowMoreShowLessLabel.Text = ShowMoreText;
            }
        }

        private void ChangeLabelStyle_OnClicked(object sender, EventArgs e)
        {
            // Each visibility is inverted on its own, so the two labels must start in opposite
            // states to stay exclusive.
            FullLabel.IsVisible = !FullLabel.IsVisible;
            ShortLabel.IsVisible = !ShortLabel.IsVisible;
            // This reads the state after the flip: when the full label is now shown, the link
            // offers ShowLessText.
            ShowMoreShowLessLabel.Text = FullLabel.IsVisible ? ShowLessText : ShowMoreText;
        }
    }
}
