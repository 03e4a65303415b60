/*
 * Stack layout marked headless, so Xamarin.Forms can omit its native view.
 */
using Xamarin.Forms;


namespace QuaveRa.App.Common.Controls
{
    public class PgHeadlessStackLayout : PgStackLayout
    {
        public PgHeadlessStackLayout()
        {
            CompressedLayout.SetIsHeadless(this, true);
        }
    }
}
