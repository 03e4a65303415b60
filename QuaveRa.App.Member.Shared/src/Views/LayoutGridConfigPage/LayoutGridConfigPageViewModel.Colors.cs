using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.LayoutGridConfigPage;

public partial class LayoutGridConfigPageViewModel
{
    // The colour overrides in force when the page opened; Reset puts them back, as it does the
    // intervals and the opacity.
    private readonly Color? _previousMajorColor;
    private readonly Color? _previousMinorColor;
}
