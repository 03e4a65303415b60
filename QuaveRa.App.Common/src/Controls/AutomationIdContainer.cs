/*
 * A single-cell grid, with one star-sized row and one star-sized column, kept out of the
 * accessibility tree and not headless under compressed layout. It runs the grid's own child-added
 * handling for its first child only.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class AutomationIdContainer : Grid
    {
        public AutomationIdContainer()
        {
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            AutomationProperties.SetIsInAccessibleTree(this, false);
            CompressedLayout.SetIsHeadless(this, false);
        }

        protected override void OnChildAdded(Element child)
        {
            // A count above one means another child is already present, so the base handling is
            // skipped for this one.
            var emulatesOnlyOneChild = Children.Count > 1;
            if (emulatesOnlyOneChild)
                return;

            base.OnChildAdded(child);
        }
    }
}
