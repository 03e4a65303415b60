/*
 * Hides the StackLayout it is attached to unless more than childThreshold of its children are
 * visible. It recounts whenever a child is added or removed, or when any property of any child
 * changes. After each add or remove, the children's PropertyChanged handlers are wired up again so
 * that new children are watched too.
 */
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class AutoHideSubTabLayoutWithFewChildrenBehavior : Behavior<StackLayout>
    {
        /// <summary>
        /// This is a public field, not a bindable property. With the default of 1, the layout shows
        /// only when at least two children are visible.
        /// </summary>
        public int childThreshold = 1;
        StackLayout layout;

        protected override void OnAttachedTo(StackLayout stackLayout)
        {
            layout = stackLayout;
            layout.ChildAdded += OnChildrenUpdated;
            layout.ChildAdded += RefreshChildEvents;
            layout.ChildRemoved += OnChildrenUpdated;
            layout.ChildRemoved += RefreshChildEvents;
            foreach (var child in layout.Children)
            {
                child.PropertyChanged += OnChildrenUpdated;
            }

            // Sets the starting visibility before any child event has fired.
            OnChildrenUpdated(this, null);

            base.OnAttachedTo(layout);
        }

        protected override void OnDetachingFrom(StackLayout stackLayout)
        {
            stackLayout.ChildAdded -= OnChildrenUpdated;
            stackLayout.ChildAdded -= RefreshChildEvents;
            stackLayout.ChildRemoved -= OnChildrenUpdated;
            stackLayout.ChildRemoved -= RefreshChildEvents;
            foreach (var child in stackLayout.Children)
            {
                child.PropertyChanged -= OnChildrenUpdated;
            }

            base.OnDetachingFrom(stackLayout);
        }

        private void RefreshChildEvents(object sender, System.EventArgs e)
        {
            foreach (var child in layout.Children)
            {
                // Removing the handler before adding it keeps each child at one subscription,
                // however many times this runs.
                child.PropertyChanged -= OnChildrenUpdated;
                child.PropertyChanged += OnChildrenUpdated;
            }
        }

        private void OnChildrenUpdated(object sender, System.EventArgs e)
        {
            layout.IsVisible = layout.Children.Count(child => child.IsVisible) > childThreshold;
        }
    }
}
