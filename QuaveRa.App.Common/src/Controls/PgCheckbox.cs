/*
 * Both images sit in the grid's single cell, and only their IsVisible flags change.
 * IsToggledProperty's callback UpdateImage flips them, while the two source properties copy
 * straight into the images. A tap on the grid negates IsToggled through its setter, and the TwoWay
 * default mode sends that change back to a bound source.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    /// <summary>
    /// Checkbox built from two images in one grid cell, like PgRadiobox. A tap flips IsToggled,
    /// and IsToggled decides which image shows.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgCheckbox : Grid
    {
        private readonly Image _imageChecked;
        private readonly Image _imageUnchecked;

        public PgCheckbox()
        {
            // Starting with the unchecked image visible matches IsToggled's default of false,
            // since UpdateImage runs only when the value changes.
            _imageChecked = new Image { IsVisible = false };
            _imageUnchecked = new Image();

            Children.Add(_imageChecked);
            Children.Add(_imageUnchecked);

            // The gesture is on the whole grid, so a tap anywhere in the cell toggles the box, not
            // only a tap on the visible image.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsToggled = !IsToggled) });
        }

        public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(
            nameof(IsToggled),
            typeof(bool),
            typeof(PgCheckbox),
            false,
            BindingMode.TwoWay,
            propertyChanged: UpdateImage);

        public static readonly BindableProperty ImageCheckedSourceProperty = BindableProperty.Create(
            nameof(ImageCheckedSource),
            typeof(ImageSource),
            typeof(PgCheckbox),
            null,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgCheckbox)bindable)._imageChecked.Source = (ImageSource)newvalue);

        public static readonly BindableProperty ImageUncheckedSourceProperty = BindableProperty.Create(
            nameof(ImageUncheckedSource),
            typeof(ImageSource),
            typeof(PgCheckbox),
            null,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgCheckbox)bindable)._imageUnchecked.Source = (ImageSource)newvalue);

        public bool IsToggled
        {
            get { return (bool)GetValue(IsToggledProperty); }
            set
            {
                // An equal value returns early, so setting the same value twice raises no second
                // change.
                if (IsToggled == value)
                {
                    return;
                }

                SetValue(IsToggledProperty, value);
                OnPropertyChanged(nameof(IsToggled));
            }
        }

        public ImageSource ImageCheckedSource
        {
            get { return (ImageSource)GetValue(ImageCheckedSourceProperty); }
            set { SetValue(ImageCheckedSourceProperty, value); }
        }

        public ImageSource ImageUncheckedSource
        {
            get { return (ImageSource)GetValue(ImageUncheckedSourceProperty); }
            set { SetValue(ImageUncheckedSourceProperty, value); }
        }

        private static void UpdateImage(BindableObject bindable, object oldvalue, object newvalue)
        {
            var checkbox = (PgCheckbox)bindable;
            // newvalue is the new IsToggled, so exactly one image is visible after every change.
            checkbox._imageChecked.IsVisible = (bool)newvalue;
            checkbox._imageUnchecked.IsVisible = !(bool)newvalue;
        }
    }
}
