/*
 * Lays out a tappable tile with an image on the left beside a title and description, for use from
 * XAML. Each bindable property has a static change callback that copies the new value straight
 * into a named child control (TileFrame, TileTitle, TileDescription or TileImage). Those callbacks
 * run whether the value comes from a binding or from the property setter. AspectRatio and
 * ImagePercentage are plain fields rather than bindable properties, and they are read only when
 * the view is given a size.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class LeftImageTileView : ContentView
    {
        /// <summary>
        /// Its change callback hands the command to TileFrame, so a tap anywhere on the frame runs
        /// it.
        /// </summary>
        public static readonly BindableProperty TileTappedCommandProperty = BindableProperty.Create(nameof(TileTappedCommand), typeof(ICommand), typeof(LeftImageTileView), null, BindingMode.OneWay, null, TileTappedCommandPropertyChanged);
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(LeftImageTileView), null, BindingMode.OneWay, null, TitlePropertyChanged);
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(LeftImageTileView), null, BindingMode.OneWay, null, DescriptionPropertyChanged);
        /// <summary>
        /// The value is a string, and its callback assigns it to TileImage.Source.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(LeftImageTileView), null, BindingMode.OneWay, null, ImageSourcePropertyChanged);
        /// <summary>
        /// Its callback passes the value on to TileFrame, but only when it is a string.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(LeftImageTileView), null, BindingMode.OneWay, null, TrackingIdPropertyChanged);

        /// <summary>
        /// A new value for either field changes the image size only at the next size allocation.
        /// </summary>
        private double _aspectRatio = 0.75;
        private double _imagePercentage = 0.5;

        /// <summary>
        /// This is the image height as a fraction of the image width.
        /// </summary>
        public double AspectRatio
        {
            get => _aspectRatio;
            set
            {
                if (_aspectRatio == value)
                {
                    return;
                }

                _aspectRatio = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is the share of the tile's width given to the image.
        /// </summary>
        public double ImagePercentage
        {
            get => _imagePercentage;
            set
            {
                if (_imagePercentage == value)
                {
                    return;
                }

                _imagePercentage = value;
                OnPropertyChanged();
            }
        }

        public ICommand TileTappedCommand
        {
            get => (ICommand)GetValue(TileTappedCommandProperty);
            set
            {
                // When the new value equals the current one, the setter returns without calling
                // SetValue or raising a change notification.
                if (Equals(TileTappedCommand, value))
                {
                    return;
                }

                SetValue(TileTappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                // Because the comparison is ordinal, a value that differs only in letter case
                // still counts as a change.
                if (string.Equals(Title, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set
            {
                if (string.Equals(Description, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(DescriptionProperty, value);
                OnPropertyChanged();
            }
        }

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set
            {
                if (string.Equals(ImageSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(ImageSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        private static void TileTappedCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (LeftImageTileView)bindable;
            // Assigning null clears the frame's command.
            view.TileFrame.Command = (ICommand)newvalue;
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (LeftImageTileView)bindable;
            view.TileTitle.Text = (string)newvalue;
        }

        private static void DescriptionPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (LeftImageTileView)bindable;
            view.TileDescription.Text = (string)newvalue;
        }

        private static void ImageSourcePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (LeftImageTileView)bindable;
            // The string is assigned directly to the image's Source property.
            view.TileImage.Source = (string)newvalue;
        }

        private static void TrackingIdPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (LeftImageTileView)bindable;

            // When the new value is null, this branch is skipped and the frame keeps its previous
            // TrackingId.
            if (newvalue is string trackingId)
            {
                view.TileFrame.TrackingId = trackingId;
            }
        }

        public LeftImageTileView()
        {
            // The named child controls that the callbacks write to are set up here.
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            // This skips image sizing while TileImage is still null.
            if (TileImage != null)
            {
                // For a width of 400 with the defaults, the image gets 400 × 0.5 = 200 wide and
                // 200 × 0.75 = 150 high. The height argument is not used in this calculation.
                var imgWidth = width * ImagePercentage;
                TileImage.WidthRequest = imgWidth;
                TileImage.HeightRequest = imgWidth * AspectRatio;
            }

            // The image size requests are set before the base call.
            base.OnSizeAllocated(width, height);
        }
    }
}
