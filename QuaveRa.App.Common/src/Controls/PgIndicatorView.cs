/*
 * An IndicatorView subclass that adds nothing to the base behaviour.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgIndicatorView : IndicatorView
    {
        public PgIndicatorView()
        {
        }
    }
}
