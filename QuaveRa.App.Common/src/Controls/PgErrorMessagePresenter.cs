/*
 * Keeps a label in step with the PgEntry siblings in its parent layout. When the label gets a
 * parent, it subscribes to that layout's child additions and removals and to each entry's property
 * changes. Every relevant event rebuilds the text and visibility from the layout's current
 * children. The subscriptions follow the parent, so re-parenting drops the old layout's handlers
 * before taking on the new one's.
 */
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// Shows, one per line, the ErrorText of every PgEntry in the same layout that is not valid,
    /// and hides itself while there is none.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgErrorMessagePresenter : PgLabel
    {
        /// <summary>
        /// The layout whose events are subscribed; it is null while the parent is not a
        /// Layout&lt;View&gt;, and then nothing is shown.
        /// </summary>
        private Layout<View> _observedLayout;

        public PgErrorMessagePresenter()
        {
            IsVisible = false;
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (_observedLayout != null)
            {
                _observedLayout.ChildAdded -= Layout_ChildrenChanged;
                _observedLayout.ChildRemoved -= Layout_ChildrenChanged;
                foreach (var entry in _observedLayout.Children.OfType<PgEntry>())
                    entry.PropertyChanged -= Entry_PropertyChanged;
            }

            _observedLayout = Parent as Layout<View>;

            if (_observedLayout != null)
            {
                _observedLayout.ChildAdded += Layout_ChildrenChanged;
                _observedLayout.ChildRemoved += Layout_ChildrenChanged;
                foreach (var entry in _observedLayout.Children.OfType<PgEntry>())
                    entry.PropertyChanged += Entry_PropertyChanged;
            }

            UpdateErrors();
        }

        private void Layout_ChildrenChanged(object sender, ElementEventArgs e)
        {
            if (e.Element is PgEntry entry)
            {
                // Removing the handler before adding it leaves an entry with at most one handler.
                // It has none once its parent is no longer the observed layout, as after a
                // removal.
                entry.PropertyChanged -= Entry_PropertyChanged;
                if (entry.Parent == _observedLayout)
                    entry.PropertyChanged += Entry_PropertyChanged;
            }

            UpdateErrors();
        }

        private void Entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PgEntry.IsValidProperty.PropertyName ||
                e.PropertyName == PgEntry.ErrorTextProperty.PropertyName)
            {
                UpdateErrors();
            }
        }

        private void UpdateErrors()
        {
            // The texts follow the layout's child order, and an invalid entry with an empty
            // ErrorText is left out. Entries invalid with "Required" and "Too long" give
            // "Required\nToo long" and a visible label. No errors, or no layout, give null text
            // and a hidden label, because a null count compared with 0 is false.
            var errors = _observedLayout?.Children
                .OfType<PgEntry>()
                .Where(entry => !entry.IsValid && !string.IsNullOrEmpty(entry.ErrorText))
                .Select(entry => entry.ErrorText)
                .ToList();

            Text = errors?.Count > 0 ? string.Join("\n", errors) : null;
            IsVisible = errors?.Count > 0;
        }
    }
}
