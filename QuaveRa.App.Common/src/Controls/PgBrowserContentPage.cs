/*
 * A ContentPage subclass that adds no members, marked visible at design time.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgBrowserContentPage : ContentPage
    {
    }
}
