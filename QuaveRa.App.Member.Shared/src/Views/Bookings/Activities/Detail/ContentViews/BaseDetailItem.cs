/*
 * A ContentView base that exposes a title, three detail strings and three nullable visibility
 * flags as bindable properties and mirrors them into labels handed over by a derived class through
 * SetLabelControls. Change callbacks copy each new string into its label, and for the detail
 * strings also decide that label's visibility: an explicit flag wins, otherwise the label shows
 * only when the text is non-empty. A Detail change additionally shows or hides the whole item.
 * SetLabelControls has to run before Title or Detail change, because their callbacks write to the
 * title and detail labels without checking for null.
 */
using QuaveRa.App.Common.Controls;
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews
{
    public class BaseDetailItem : ContentView
    {
        public BaseDetailItem()
        {
        }

        /// <summary>
        /// Filled only by SetLabelControls; the secondary and tertiary labels may stay null, in
        /// which case their text changes are dropped by SetLabelTextAndVisibility.
        /// </summary>
        private PgLabel _titleLabel;
        private PgLabel _detailLabel;
        private PgLabel _secondaryDetailLabel;
        private PgLabel _tertiaryDetailLabel;

        /// <summary>
        /// The empty-string default does not run the change callback, so a label keeps whatever
        /// text it was built with until Title is first set to a different value.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title),
                typeof(string),
                typeof(BaseDetailItem),
                defaultValue: string.Empty,
                BindingMode.OneWay,
                propertyChanged: TitlePropertyChanged);
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                // Ordinal comparison makes setting an identical string a no-op, so neither the
                // callback nor the extra OnPropertyChanged("Title") notification fires.
                if (string.Equals(Title, value, StringComparison.Ordinal))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Besides filling the detail label, changes to this property drive the visibility of the
        /// whole item.
        /// </summary>
        public static readonly BindableProperty DetailProperty =
            BindableProperty.Create(
                nameof(Detail),
                typeof(string),
                typeof(BaseDetailItem),
                defaultValue: string.Empty,
                BindingMode.OneWay,
                propertyChanged: DetailPropertyChanged);
        public string Detail
        {
            get => (string)GetValue(DetailProperty);
            set
            {
                if (string.Equals(Detail, value, StringComparison.Ordinal))
                    return;

                SetValue(DetailProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty SecondaryDetailProperty =
            BindableProperty.Create(
                nameof(SecondaryDetail),
                typeof(string),
                typeof(BaseDetailItem),
                defaultValue: string.Empty,
                BindingMode.OneWay,
                propertyChanged: SecondaryDetailPropertyChanged);
        public string SecondaryDetail
        {
            get => (string)GetValue(SecondaryDetailProperty);
            set
            {
                if (string.Equals(SecondaryDetail, value, StringComparison.Ordinal))
                    return;

                SetValue(SecondaryDetailProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty TertiaryDetailProperty =
            BindableProperty.Create(
                nameof(TertiaryDetail),
                typeof(string),
                typeof(BaseDetailItem),
                defaultValue: string.Empty,
                BindingMode.OneWay,
                propertyChanged: TertiaryDetailPropertyChanged);
        public string TertiaryDetail
        {
            get => (string)GetValue(TertiaryDetailProperty);
            set
            {
                if (string.Equals(TertiaryDetail, value, StringComparison.Ordinal))
                    return;

                SetValue(TertiaryDetailProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null means the detail label's visibility follows its text; true or false forces it. With
        /// no change callback, a new flag value only takes effect the next time Detail changes.
        /// </summary>
        public static readonly BindableProperty IsDetailVisibleProperty =
            BindableProperty.Create(
                nameof(IsDetailVisible),
                typeof(bool?),
                typeof(BaseDetailItem),
                defaultValue: null,
                BindingMode.OneWay,
                propertyChanged: null);
        public bool? IsDetailVisible
        {
            get => (bool?)GetValue(IsDetailVisibleProperty);
            set
            {
                if (Nullable.Equals(IsDetailVisible, value))
                    return;

                SetValue(IsDetailVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same rule as IsDetailVisible, applied to the secondary label when SecondaryDetail
        /// changes.
        /// </summary>
        public static readonly BindableProperty IsSecondaryDetailVisibleProperty =
            BindableProperty.Create(
                nameof(IsSecondaryDetailVisible),
                typeof(bool?),
                typeof(BaseDetailItem),
                defaultValue: null,
                BindingMode.OneWay,
                propertyChanged: null);
        public bool? IsSecondaryDetailVisible
        {
            get => (bool?)GetValue(IsSecondaryDetailVisibleProperty);
            set
            {
                if (Nullable.Equals(IsSecondaryDetailVisible, value))
                    return;

                SetValue(IsSecondaryDetailVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same rule as IsDetailVisible, applied to the tertiary label when TertiaryDetail changes.
        /// </summary>
        public static readonly BindableProperty IsTertiaryDetailVisibleProperty =
            BindableProperty.Create(
                nameof(IsTertiaryDetailVisible),
                typeof(bool?),
                typeof(BaseDetailItem),
                defaultValue: null,
                BindingMode.OneWay,
                propertyChanged: null);
        public bool? IsTertiaryDetailVisible
        {
            get => (bool?)GetValue(IsTertiaryDetailVisibleProperty);
            set
            {
                if (Nullable.Equals(IsTertiaryDetailVisible, value))
                    return;

                SetValue(IsTertiaryDetailVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Meant for derived classes once their labels exist; the two optional labels default to
        /// null so items with fewer lines can skip them.
        /// </summary>
        protected void SetLabelControls(PgLabel title, PgLabel detail, PgLabel secondaryDetail = null, PgLabel tertiaryDetail = null)
        {
            _titleLabel = title;
            _detailLabel = detail;
            _secondaryDetailLabel = secondaryDetail;
            _tertiaryDetailLabel = tertiaryDetail;
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null value fails the pattern match, so the title label keeps its previous text
            // instead of being cleared.
            if (newvalue is string stringValue)
            {
                var baseDetailItem = (BaseDetailItem)bindable;
                baseDetailItem._titleLabel.Text = stringValue;
            }
        }

        private static void DetailPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var baseDetailItem = (BaseDetailItem)bindable;

            // Item visibility depends only on the text, not on IsDetailVisible: with
            // IsDetailVisible true and Detail "", the label is shown but the whole item is hidden.
            if (newvalue is string stringValue)
            {
                SetLabelTextAndVisibility(baseDetailItem._detailLabel, stringValue, baseDetailItem.IsDetailVisible);
                baseDetailItem.IsVisible = !string.IsNullOrEmpty(stringValue);
            }
            else
            {
                // Setting Detail to null hides the item while leaving the detail label's old text
                // in place.
                baseDetailItem.IsVisible = false;
            }
        }

        private static void SecondaryDetailPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null value is ignored here, and unlike Detail it never touches the item's own
            // visibility.
            if (newvalue is string stringValue)
            {
                var baseDetailItem = (BaseDetailItem)bindable;
                SetLabelTextAndVisibility(baseDetailItem._secondaryDetailLabel, stringValue, baseDetailItem.IsSecondaryDetailVisible);
            }
        }

        private static void TertiaryDetailPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is string stringValue)
            {
                var baseDetailItem = (BaseDetailItem)bindable;
                SetLabelTextAndVisibility(baseDetailItem._tertiaryDetailLabel, stringValue, baseDetailItem.IsTertiaryDetailVisible);
            }
        }

        /// <summary>
        /// Example: text "" with flag null hides the label; text "" with flag true shows an empty
        /// label; text "A" with flag false hides it.
        /// </summary>
        private static void SetLabelTextAndVisibility(PgLabel label, string text, bool? isDetailVisible)
        {
            // A null label means the derived class did not register that line, so the update is
            // skipped.
            if (label != null)
            {
                label.Text = text;
                if (isDetailVisible != null)
                {
                    label.IsVisible = isDetailVisible.Value;
                }
                else
                {
                    label.IsVisible = !string.IsNullOrEmpty(text);
                }
            }
        }
    }
}
