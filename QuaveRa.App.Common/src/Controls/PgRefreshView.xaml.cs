/*
 * A RefreshView subclass whose constructor only calls the base constructor.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgRefreshView : RefreshView
    {
        public PgRefreshView()
            : base()
        {
        }
    }
}
