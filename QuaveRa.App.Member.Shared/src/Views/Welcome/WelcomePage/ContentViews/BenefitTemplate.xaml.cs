/*
 * Provides a data template whose layout comes from its paired XAML markup.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Providers.WelcomeBenefits;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage.ContentViews
{
    public partial class BenefitTemplate : Xamarin.Forms.DataTemplate
    {
        public BenefitTemplate()
        {
            // Builds the template's content from that XAML.
            InitializeComponent();
        }
    }
}
