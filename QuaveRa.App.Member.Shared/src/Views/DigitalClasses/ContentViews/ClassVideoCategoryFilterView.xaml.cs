/*
 * Code-behind for a XAML view whose constructor only builds the layout declared in its markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ClassVideoCategoryFilterView
    {
        public ClassVideoCategoryFilterView()
        {
            // Creates the markup's elements, so named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
