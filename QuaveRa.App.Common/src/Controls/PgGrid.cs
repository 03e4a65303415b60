/*
 * Grid with row and column spacing reset to zero, so adjacent cells touch unless spacing is set
 * again.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgGrid : Grid
    {
        public PgGrid()
        {
            RowSpacing = 0;
            ColumnSpacing = 0;
        }
    }
}
