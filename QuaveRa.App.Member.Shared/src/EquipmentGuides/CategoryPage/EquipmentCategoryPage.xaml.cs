/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.CategoryPage
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class EquipmentCategoryPage : PgContentPage
    {
        public EquipmentCategoryPage( )
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent( );
        }
    }
}
