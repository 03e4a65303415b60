/*
 * Clears the CollectionView's selection as soon as one is made, so a tap leaves nothing selected
 * and the same item can be chosen again.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class CollectionViewSelectedItemAutoDeselectBehavior : Behavior<CollectionView>
    {
        CollectionView _attachedCollectionView;

        protected override void OnAttachedTo(CollectionView bindable)
        {
            _attachedCollectionView = bindable;
            if (_attachedCollectionView != null)
            {
                _attachedCollectionView.SelectionChanged += CollectionView_SelectionChanged;
            }

            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            if (_attachedCollectionView != null)
            {
                _attachedCollectionView.SelectionChanged -= CollectionView_SelectionChanged;
                // With the reference cleared, the null check in the handler skips any call that
                // arrives after detaching.
                _attachedCollectionView = null;
            }

            base.OnDetachingFrom(bindable);
        }

        void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_attachedCollectionView != null)
            {
                _attachedCollectionView.SelectedItem = null;
            }
        }
    }
}
