/*
 * Code-behind for a XAML resource dictionary that is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TemplateStyles : ResourceDictionary
    {
        public TemplateStyles()
        {
            // Without this call the XAML-defined resources are never loaded and the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
