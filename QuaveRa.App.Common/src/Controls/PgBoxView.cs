/*
 * A BoxView subclass whose empty constructor adds no behavior of its own.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public  class PgBoxView : BoxView
    {
        public PgBoxView()
        {
        }
    }
}
