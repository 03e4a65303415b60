/*
 * Defines a hero tile view with a bindable TrackingId that is copied onto the MainFrame element
 * from its XAML each time the bound value changes to a string.
 */
using System;
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Constants.System;
using QuaveRa.App.Member.Shared.Models.Messaging;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero
{
    [DesignTimeVisible(true)]
    public partial class BrazeHeroTile
    {
        /// <summary>
        /// One-way with a null default, so the value flows from the binding source into the tile
        /// and the callback below fires when the stored value changes.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty = BindableProperty.Create(
            propertyName: nameof(TrackingId), returnType: typeof(string), declaringType: typeof(BrazeHeroTile),
            defaultValue: default(string), defaultBindingMode: BindingMode.OneWay, validateValue: null,
            propertyChanged: TrackingIdPropertyChanged);

        static void TrackingIdPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null new value fails the string pattern, so MainFrame keeps its previous id rather
            // than being cleared.
            if (bindable is BrazeHeroTile tile && newvalue is string id)
            {
                tile.MainFrame.TrackingId = id;
            }
        }

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                // Ordinal comparison skips SetValue when the id is unchanged, so setting the same
                // id twice stores it once.
                if (string.Equals(TrackingId, value, StringComparison.Ordinal)) return;
                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public BrazeHeroTile() => InitializeComponent();
    }
}
