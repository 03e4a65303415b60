/*
 * A RelativeLayout subclass with an empty constructor and no added members.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgRelativeLayout : RelativeLayout
    {
        public PgRelativeLayout()
        {
        }
    }
}
