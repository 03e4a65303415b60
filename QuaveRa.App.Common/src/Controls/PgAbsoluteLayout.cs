/*
 * An AbsoluteLayout with no added members, marked visible at design time.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgAbsoluteLayout : AbsoluteLayout
    {
    }
}
