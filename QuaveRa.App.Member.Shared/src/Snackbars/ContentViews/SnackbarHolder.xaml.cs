/*
 * Displays a snackbar by replacing its own content with a view picked by the snackbar's type.
 * Setting Snackbar, directly or through a one-way binding, stores the value in SnackbarProperty.
 * That property's change callback then creates a new SnackbarPositive, SnackbarNeutral or
 * SnackbarNegative view and assigns it as Content.
 */
using QuaveRa.App.Common.MarkupExtensions;
using QuaveRa.App.Member.Shared.Converters;
using QuaveRa.App.Member.Shared.Snackbars.Models;
using QuaveRa.App.Member.Shared.Snackbars.Resources.Xaml;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Snackbars.ContentViews
{
    public partial class SnackbarHolder : ContentView
    {
        public Snackbar Snackbar
        {
            get => (Snackbar)GetValue(SnackbarProperty);
            set
            {
                // Assigning an equal snackbar returns early, so the bindable value is not
                // rewritten and no change notification is raised.
                if (Equals(Snackbar, value))
                {
                    return;
                }

                SetValue(SnackbarProperty, value);
                // Raises the notification under the caller's name, Snackbar, for listeners bound
                // to this property.
                OnPropertyChanged();
            }
        }

        public SnackbarHolder()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty SnackbarProperty =
            BindableProperty.Create("Snackbar", typeof(Snackbar), typeof(SnackbarHolder), null, propertyChanged: OnSnackbarPropertyChanged, defaultBindingMode: BindingMode.OneWay);

        private static void OnSnackbarPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var snackbarHolder = (SnackbarHolder)bindable;
            var snackbar = (Snackbar)newvalue;

            // Only these three types replace Content; any other type leaves the view already shown
            // in place.
            switch (snackbar.Type)
            {
                case SnackbarType.Positive:
                    snackbarHolder.Content = new SnackbarPositive();
                    break;

                case SnackbarType.Neutral:
                    snackbarHolder.Content = new SnackbarNeutral();
                    break;

                case SnackbarType.Negative:
                    snackbarHolder.Content = new SnackbarNegative();
                    break;
            }
        }
    }
}
