/*
 * Backs a Xamarin.Forms content view that exposes two string bindable properties, Value and
 * Description, for its XAML content to bind to. The constructor loads the XAML and then sets the
 * content's binding context to the view itself. The inner bindings therefore read these properties
 * instead of the context inherited from the parent.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible( true )]
    public partial class CellSpacesContentView : ContentView
    {
        public string Value
        {
            get => (string)GetValue( ValueProperty );
            set
            {
                // An ordinal comparison returns early when the new text equals the current text,
                // including when both are null, so SetValue and the notification are skipped.
                if ( string.Equals( Value, value, StringComparison.Ordinal ) )
                    return;

                SetValue( ValueProperty, value );
                OnPropertyChanged();
            }
        }
        public string Description
        {
            get => (string)GetValue( DescriptionProperty );
            set
            {
                if ( string.Equals( Description, value, StringComparison.Ordinal ) )
                    return;

                SetValue( DescriptionProperty, value );
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
              nameof( Value ),
              typeof( string ),
              typeof( CellSpacesContentView ) );

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
              nameof( Description ),
              typeof( string ),
              typeof( CellSpacesContentView ) );

        public CellSpacesContentView()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because Content only exists once it does.
            // Setting the context on Content rather than on the view leaves the view's own
            // inherited context in place for bindings set by the parent.
            Content.BindingContext = this;
        }
    }
}
