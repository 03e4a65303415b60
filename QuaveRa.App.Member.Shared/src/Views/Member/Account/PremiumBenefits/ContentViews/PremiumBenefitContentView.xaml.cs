/*
 * Code-behind for a content view that shows one premium benefit; its constructor only loads the
 * markup through InitializeComponent.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PremiumBenefits.ContentViews
{
    [SuppressMessage("Microsoft.Maintainability", 
        "CA1506:AvoidExcessiveClassCoupling", 
        Justification = "This is a .xaml.cs file.")]
    public partial class PremiumBenefitContentView : ContentView
    {
        public PremiumBenefitContentView() => InitializeComponent();
    }
}
