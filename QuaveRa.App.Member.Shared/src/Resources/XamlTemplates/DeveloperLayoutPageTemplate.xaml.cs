/*
 * Code-behind for a XAML resource dictionary; its constructor calls InitializeComponent to load
 * the dictionary's resources.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Resources.XamlTemplates
{
    [DesignTimeVisible(true)]
    public partial class DeveloperLayoutPageTemplate : ResourceDictionary
    {
        public DeveloperLayoutPageTemplate()
        {
            InitializeComponent();
        }
    }
}
