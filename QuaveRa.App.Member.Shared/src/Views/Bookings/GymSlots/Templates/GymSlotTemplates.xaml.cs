/*
 * Code-behind for a resource dictionary declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GymSlotTemplates : ResourceDictionary
    {
        /// <summary>
        /// InitializeComponent loads the XAML-declared resources into this dictionary.
        /// </summary>
        public GymSlotTemplates() => InitializeComponent();
    }
}
