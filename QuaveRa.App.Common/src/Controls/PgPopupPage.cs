namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Rg.Plugins.Popup.Pages;

    /// <summary>
    /// Base of the app's popup pages (dialogs and snackbars); adds nothing to PopupPage.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgPopupPage : PopupPage
    {
    }
}
