/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time and loaded on
 * construction.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Resources : ResourceDictionary
    {
        public Resources()
        {
            // Fills this dictionary with the entries declared in its XAML.
            InitializeComponent();
        }
    }
}
