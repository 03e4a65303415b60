/*
 * A ViewCell subclass whose constructor only calls the base constructor and that adds no members.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgSelectionStyleNoneViewCell : ViewCell
    {
        public PgSelectionStyleNoneViewCell()
            : base()
        {
        }
    }
}
