/*
 * A five-star rating view whose star views, Rating1 to Rating5, are driven by three resource-id
 * properties and an integer Rating. Tapping a star sets Rating to that star's position. The Rating
 * change callback then calls ApplyRating, which gives SetSvgId to every star up to the rating and
 * UnsetSvgId to the rest. SvgAssemblyName and UnsetSvgId are pushed straight into all five stars
 * when they change. SetSvgId has no callback, so it only takes effect on the next rating change.
 */
namespace QuaveRa.App.Common.Controls
{
    using System;
    using System.ComponentModel;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [DesignTimeVisible(true)]
    public partial class PgRatingControl : ContentView
    {
        public PgRatingControl()
        {
            this.InitializeComponent();
        }

        public static readonly BindableProperty SvgAssemblyNameProperty = BindableProperty.Create(
            "SvgAssemblyName",
            typeof(string),
            typeof(PgRatingControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: SvgAssemblyNameChanged);

        public string SvgAssemblyName
        {
            get { return (string)this.GetValue(SvgAssemblyNameProperty); }
            set
            {
                if (string.Equals(this.SvgAssemblyName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.SetValue(SvgAssemblyNameProperty, value);
                this.OnPropertyChanged(nameof(SvgAssemblyName));
            }
        }

        private static void SvgAssemblyNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = (PgRatingControl)bindable;
            var value = (string)newValue;
            self.Rating1.AssemblyName = value;
            self.Rating2.AssemblyName = value;
            self.Rating3.AssemblyName = value;
            self.Rating4.AssemblyName = value;
            self.Rating5.AssemblyName = value;
        }

        public static readonly BindableProperty UnsetSvgIdProperty = BindableProperty.Create(
            "UnsetSvgId",
            typeof(string),
            typeof(PgRatingControl),
            null,
            BindingMode.TwoWay,
            propertyChanged: UnsetSvgIdChanged);

        public string UnsetSvgId
        {
            get { return (string)this.GetValue(UnsetSvgIdProperty); }
            set
            {
                if (string.Equals(this.UnsetSvgId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.SetValue(UnsetSvgIdProperty, value);
                this.OnPropertyChanged(nameof(UnsetSvgId));
            }
        }

        private static void UnsetSvgIdChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = (PgRatingControl)bindable;
            var value = (string)newValue;
            // Overwrites all five stars with the unset image regardless of the current Rating;
            // filled stars show again only when Rating next changes.
            self.Rating1.ResourceId = value;
            self.Rating2.ResourceId = value;
            self.Rating3.ResourceId = value;
            self.Rating4.ResourceId = value;
            self.Rating5.ResourceId = value;
        }

        /// <summary>
        /// No change callback, so changing SetSvgId alone does not repaint stars that are already
        /// filled; ApplyRating reads it on the next Rating change.
        /// </summary>
        public static readonly BindableProperty SetSvgIdProperty = BindableProperty.Create(
            "SetSvgId",
            typeof(string),
            typeof(PgRatingControl),
            null,
            BindingMode.TwoWay);

        public string SetSvgId
        {
            get { return (string)this.GetValue(SetSvgIdProperty); }
            set
            {
                if (string.Equals(this.SetSvgId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.SetValue(SetSvgIdProperty, value);
                this.OnPropertyChanged(nameof(SetSvgId));
            }
        }

        /// <summary>
        /// Rating is not clamped: a value below 1 leaves every star unset, and a value above 5
        /// fills all five.
        /// </summary>
        public static readonly BindableProperty RatingProperty = BindableProperty.Create(
            "Rating",
            typeof(int),
            typeof(PgRatingControl),
            0,
            BindingMode.TwoWay,
            propertyChanged: RatingChanged);

        public int Rating
        {
            get { return (int)this.GetValue(RatingProperty); }
            set
            {
                // Equal values are skipped, so tapping the star that matches the current rating
                // changes nothing and cannot clear the rating.
                if (this.Rating == value)
                {
                    return;
                }

                this.SetValue(RatingProperty, value);
                this.OnPropertyChanged(nameof(Rating));
            }
        }

        private static void RatingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var self = (PgRatingControl)bindable;
            var value = (int)newValue;
            self.ApplyRating(value);
        }

        /// <summary>
        /// Maps the sender to a star position by reference comparison; a sender that is none of the
        /// five stars leaves Rating unchanged.
        /// </summary>
        public void Rating_Tapped(object sender, EventArgs e)
        {
            if (sender == this.Rating1)
            {
                this.Rating = 1;
            }
            else if (sender == this.Rating2)
            {
                this.Rating = 2;
            }
            else if (sender == this.Rating3)
            {
                this.Rating = 3;
            }
            else if (sender == this.Rating4)
            {
                this.Rating = 4;
            }
            else if (sender == this.Rating5)
            {
                this.Rating = 5;
            }
        }

        private void ApplyRating(int value)
        {
            // Each star compares its position with the value; for example, a rating of 3 gives
            // stars 1 to 3 SetSvgId and stars 4 and 5 UnsetSvgId.
            this.Rating1.ResourceId = value >= 1 ? this.SetSvgId : this.UnsetSvgId;
            this.Rating2.ResourceId = value >= 2 ? this.SetSvgId : this.UnsetSvgId;
            this.Rating3.ResourceId = value >= 3 ? this.SetSvgId : this.UnsetSvgId;
            this.Rating4.ResourceId = value >= 4 ? this.SetSvgId : this.UnsetSvgId;
            this.Rating5.ResourceId = value >= 5 ? this.SetSvgId : this.UnsetSvgId;
        }
    }
}
