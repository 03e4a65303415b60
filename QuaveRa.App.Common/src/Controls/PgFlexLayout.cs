/*
 * FlexLayout subclass with no added behaviour, marked visible to design-time tools.
 */
using System.ComponentModel;

using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgFlexLayout : FlexLayout
    {
    }
}
