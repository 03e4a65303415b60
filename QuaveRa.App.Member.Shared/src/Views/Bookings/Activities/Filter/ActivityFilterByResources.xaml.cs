/*
 * Backs a XAML resource dictionary whose constructor loads the entries declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter
{
    public partial class ActivityFilterByResources : ResourceDictionary
    {
        public ActivityFilterByResources()
        {
            // Without this call, the dictionary holds none of its XAML-declared resources.
            InitializeComponent();
        }
    }
}
