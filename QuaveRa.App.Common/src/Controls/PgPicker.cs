/*
 * Picker subclass with no added behaviour, marked visible to designers.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgPicker : Picker
    {
        
    }
}
