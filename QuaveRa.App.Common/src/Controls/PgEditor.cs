namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Xamarin.Forms;

    /// <summary>
    /// Adds nothing to Editor. Being its own type lets styles or renderers target it without
    /// affecting every Editor.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgEditor : Editor
    {
    }
}
