/*
 * Scrolls a grouped Android ListView to a target item whenever the GroupedListViewScrollToEffect
 * args property changes on the element. UpdateScrollPosition turns the group and item indexes into
 * one flat list position, starts a smooth scroll and arms a flag. The scroll-state handler then
 * repeats the scroll to the same position once, the next time the list reports Idle.
 */
using System;
using Android.Widget;
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ListView = Android.Widget.ListView;

namespace QuaveRa.App.Common.Droid.Effects
{
    public class PgGroupedListViewScrollToEffect : PlatformEffect
    {
        private ListView _droidListView;
        private Xamarin.Forms.ListView _xfListView;

        private bool _isFirstScrollingAttempt;
        private int _groupIndexAsListItemIndex;

        protected override void OnAttached()
        {
            _droidListView = Control as ListView;
            _xfListView = Element as Xamarin.Forms.ListView;

            if (_droidListView != null)
            {
                _droidListView.ScrollStateChanged += DroidListView_ScrollStateChanged;
            }
        }

        private void DroidListView_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            // The flag is cleared before scrolling again, so later idle states from the user's own
            // scrolling do not pull the list back.
            var scrollState = e.ScrollState == ScrollState.Idle;
            if (_isFirstScrollingAttempt && scrollState)
            {
                _isFirstScrollingAttempt = false;
                _droidListView.SmoothScrollToPositionFromTop(_groupIndexAsListItemIndex, 0);
            }
        }

        protected override void OnDetached()
        {
            // Exceptions while unhooking are swallowed. Once the references are cleared, a later
            // UpdateScrollPosition returns early.
            try
            {
                if (_droidListView != null)
                {
                    _droidListView.ScrollStateChanged -= DroidListView_ScrollStateChanged;
                    _droidListView.SetOnScrollChangeListener(null);
                }

                _droidListView = null;
                _xfListView = null;
            }
            catch (Exception)
            {
                // ignored
            }
        }

        protected override void OnElementPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);

            if (args.PropertyName == GroupedListViewScrollToEffect.ScrollToEffectArgsProperty.PropertyName)
            {
                UpdateScrollPosition();
            }
        }

        private void UpdateScrollPosition()
        {
            var args = GroupedListViewScrollToEffect.GetScrollToEffectArgs(Element);

            if (args?.TargetListItem == null || _droidListView == null || _xfListView == null)
            {
                return;
            }

            // Each group adds one flat row, hence the + 1: group 2 with item 3 gives 6, while
            // group 2 with item index 0 or below gives 3.
            var groupIndexAsListItemIndex = args.TargetListItemIndex > 0
                ? args.TargetGroupIndex + 1 + args.TargetListItemIndex
                : args.TargetGroupIndex + 1;

            // Only a negative group index can get here: group -4 with item 0 gives -3, which is
            // clamped to row 0.
            if (groupIndexAsListItemIndex < 0)
            {
                groupIndexAsListItemIndex = 0;
            }

            _groupIndexAsListItemIndex = groupIndexAsListItemIndex;
            _isFirstScrollingAttempt = true;
            _droidListView.SmoothScrollToPositionFromTop(groupIndexAsListItemIndex, 0);
        }
    }
}
