/*
 * A Grid-based radio indicator that stacks a checked and an unchecked image and shows exactly one
 * of them. Setting IsToggled stores the value through the bindable property, and its change
 * callback calls SetCheck to swap which image is visible. SetCheck can also be called directly,
 * which swaps the images without changing IsToggled.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgRadiobox : Grid
    {
        private readonly Image _imageChecked;
        private readonly Image _imageUnchecked;

        public PgRadiobox()
        {
            // Starts hidden so the unchecked image shows, matching IsToggled's default of false;
            // the change callback does not run for that default value.
            _imageChecked = new Image
            {
                Source = "radiobox_full.png",
                IsVisible = false,
            };

            _imageUnchecked = new Image
            {
                Source = "radiobox.png",
            };

            Children.Add(_imageChecked);
            Children.Add(_imageUnchecked);
        }

        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(
            "IsToggled",
            typeof(bool),
            typeof(PgRadiobox),
            false,
            BindingMode.TwoWay,
            propertyChanged: UpdateImage);

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set
            {
                if (IsToggled == value)
                {
                    return;
                }

                SetValue(IsToggledProperty, value);
                this.OnPropertyChanged(nameof(IsToggled));
            }
        }

        private static void UpdateImage(BindableObject bindable, object oldvalue, object newvalue)
        {
            var radiobox = (PgRadiobox)bindable;
            radiobox.SetCheck((bool)newvalue);
        }

        public void SetCheck(bool value)
        {
            _imageChecked.IsVisible = value;
            _imageUnchecked.IsVisible = !value;
        }
    }
}
