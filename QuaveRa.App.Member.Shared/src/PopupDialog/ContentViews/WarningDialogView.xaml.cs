namespace QuaveRa.App.Member.Shared.PopupDialog.ContentViews
{
    public partial class WarningDialogView : Xamarin.Forms.ContentView
    {
        /// <summary>Initializes a new instance of the <see cref="WarningDialogView" />.</summary>
        public WarningDialogView() => InitializeComponent();
    }
}
