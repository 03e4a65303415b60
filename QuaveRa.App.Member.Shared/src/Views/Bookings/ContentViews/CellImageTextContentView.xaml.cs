/*
 * A reusable Xamarin.Forms view exposing two bindable strings, Source and Description. The
 * constructor points its inner content's binding context at the view itself, so bindings inside
 * resolve against these properties.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class CellImageTextContentView : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(string), typeof(CellImageTextContentView));

        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set
            {
                // Ordinal comparison skips the write and extra notification for unchanged values.
                // Bindings call SetValue directly, so this guard only covers code assigning the
                // property.
                if (string.Equals(this.Source, value, StringComparison.Ordinal))
                    return;

                this.SetValue(SourceProperty, value);
                this.OnPropertyChanged(nameof(Source));
            }
        }

        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(CellImageTextContentView));

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set
            {
                if (string.Equals(this.Description, value, StringComparison.Ordinal))
                    return;

                this.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged(nameof(Description));
            }
        }

        public CellImageTextContentView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates Content. Binding only Content leaves
            // the view's own inherited context intact for the outer page's bindings.
            this.Content.BindingContext = this;
        }
    }
}
