/*
 * Code-behind for the benefits tile, whose constructor only loads its XAML layout.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

public partial class MemberBenefitsTile
{
    public MemberBenefitsTile()
    {
        InitializeComponent();
    }
}
