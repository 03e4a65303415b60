/*
 * Navigation menu item carrying two extra bindable, two-way text values, a detail line and a
 * secondary link label, both null by default; their setters follow the same change-check pattern.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class DetailedNavigationMenuItem : NavigationMenuItem
    {
        public static readonly BindableProperty DetailedTextProperty = BindableProperty.Create(
            nameof(DetailedText),
            typeof(string),
            typeof(DetailedNavigationMenuItem),
            null,
            BindingMode.TwoWay);
        
        public static readonly BindableProperty SecondaryLinkTextProperty = BindableProperty.Create(
            nameof(SecondaryLinkText),
            typeof(string),
            typeof(DetailedNavigationMenuItem),
            null,
            BindingMode.TwoWay);
        
        public string DetailedText
        {
            get => (string) GetValue(DetailedTextProperty);
            set
            {
                // Ordinal comparison: "Open" to "open" is a change, and assigning null when
                // already null does nothing.
                if (string.Equals(DetailedText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(DetailedTextProperty, value);

                // Raised with the caller's name, DetailedText, via CallerMemberName.
                OnPropertyChanged();
            }
        }
        
        public string SecondaryLinkText
        {
            get => (string) GetValue(SecondaryLinkTextProperty);
            set
            {
                // Same ordinal check as DetailedText, so repeating the current label skips
                // SetValue.
                if (string.Equals(SecondaryLinkText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(SecondaryLinkTextProperty, value);

                OnPropertyChanged();
            }
        }
    }
}
