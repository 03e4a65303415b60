/*
 * Navigation menu item with a badge: a bindable, two-way badge text and a flag for showing it,
 * defaulting to null and false.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class BadgeNavigationMenuItem : NavigationMenuItem
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(
            nameof(BadgeText),
            typeof(string),
            typeof(BadgeNavigationMenuItem),
            null,
            BindingMode.TwoWay);
        
        public static readonly BindableProperty BadgeTextVisibleProperty = BindableProperty.Create(
            nameof(BadgeTextVisible),
            typeof(bool),
            typeof(BadgeNavigationMenuItem),
            false,
            BindingMode.TwoWay);
        
        public string BadgeText
        {
            get => (string) GetValue(BadgeTextProperty);
            set
            {
                // Ordinal comparison, so a change only in letter case still counts as new and is
                // stored.
                if (string.Equals(BadgeText, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(BadgeTextProperty, value);

                // With no argument, OnPropertyChanged takes the caller's name, BadgeText, from
                // CallerMemberName.
                OnPropertyChanged();
            }
        }
        
        public bool BadgeTextVisible
        {
            get => (bool) GetValue(BadgeTextVisibleProperty);
            set
            {
                // Equal values return early, leaving the stored value and listeners untouched.
                if (BadgeTextVisible == value)
                {
                    return;
                }

                SetValue(BadgeTextVisibleProperty, value);

                OnPropertyChanged();
            }
        }
    }
}
