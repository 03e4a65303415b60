/*
 * Backs a Xamarin.Forms content view with a single string bindable property, Description, which
 * its XAML content reads. The constructor points the content's binding context at the view, so
 * those inner bindings resolve against this property.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible( true )]
    public partial class CellTextContentView : ContentView
    {
        public string Description
        {
            get => (string)GetValue( DescriptionProperty );
            set
            {
                // This is the same ordinal guard: an unchanged value, null included, returns
                // before SetValue or any notification.
                if ( string.Equals( Description, value, StringComparison.Ordinal ) )
                    return;

                SetValue( DescriptionProperty, value );
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
              nameof( Description ),
              typeof( string ),
              typeof( CellTextContentView ) );

        public CellTextContentView()
        {
            InitializeComponent();
            // Content is only created by InitializeComponent, so this assignment has to follow it.
            Content.BindingContext = this;
        }
    }
}
