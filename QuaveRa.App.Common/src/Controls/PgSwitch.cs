/*
 * Subclasses the Xamarin.Forms Switch without adding any members, so it behaves exactly like
 * Switch.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgSwitch : Switch
    {       
    }
}
