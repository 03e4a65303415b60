/*
 * Plain data holders for one grid layout pass. LayoutData carries the count of visible children
 * plus one set of measurements for equal-width cells and one for uneven-width cells, where widths
 * are kept per view and column counts and widths per row.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Layouts
{
    public class LayoutData
    {
        public int VisibleChildCount { get; set; }

        public EqualWidthData EqualWidthData { get; set; }

        public UnevenWidthData UnevenWidthData { get; set; }
    }

    public class EqualWidthData
    {
        public Size CellSize { get; set; }

        public int Rows { get; set; }

        public int Columns { get; set; }
    }

    public class UnevenWidthData
    {
        public Dictionary<View, double> CellWidths { get; set; }

        public Dictionary<int, int> ColumnsPerRow { get; set; }

        public Dictionary<int, double> WidthPerRow { get; set; }

        public int Rows
        {
            get
            {
                // The row count comes from the number of entries in ColumnsPerRow, so it is 0
                // while that dictionary is null.
                return ColumnsPerRow?.Count ?? 0;
            }
        }

        public double CellHeight { get; set; }
    }
}
