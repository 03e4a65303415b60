/*
 * Extends the Xamarin.Forms Android list view renderer so that app-wide scroll-to-top and
 * scroll-to-bottom events move the native list. These events are published through Prism's event
 * aggregator, which is resolved once from the shared container when the renderer is constructed.
 * Subscriptions are added when a new element attaches. They are removed when the old element
 * detaches or when the renderer is disposed, which ties them to the renderer's lifetime.
 */
using System;
using Android.Content;
using QuaveRa.App.Common.Events;
using Prism.Events;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using Xamarin.Forms.Platform.Android;
using ListViewRenderer = Xamarin.Forms.Platform.Android.ListViewRenderer;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public class PgListViewRenderer : ListViewRenderer
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _disposed;

        public PgListViewRenderer(Context context) : base(context)
        {
            _eventAggregator = ContainerProvider.Container.Resolve<IEventAggregator>();
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // These unsubscribes pair with the subscriptions made below, so a renderer that is
                // re-pointed at another element doesn't end up holding duplicate handlers.
                _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Unsubscribe(HandleScrollToTopMessage);
                _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Unsubscribe(HandleScrollToBottomMessage);
            }
            if (e.NewElement != null)
            {
                _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Subscribe(HandleScrollToTopMessage);
                _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Subscribe(HandleScrollToBottomMessage);
            }
        }

        private void HandleScrollToTopMessage()
        {
            // When rows are present and the list has at least one header view, the list jumps at
            // once to position 0, set 500 px below the top. Otherwise it smooth-scrolls to
            // position 0 aligned to the top, with zero duration.
            if (Control.Count > 0 && 0 < Control.HeaderViewsCount)
            {
                Control.SetSelectionFromTop(0, 500);
            }
            else
            {
                Control.SmoothScrollToPositionFromTop(0, 0, 0);
            }
        }

        private void HandleScrollToBottomMessage()
        {
            // Uses the native adapter's count, which includes header and footer views, as the
            // target position, with a 100 px offset from the top.
            Control.SetSelectionFromTop(Control.Adapter.Count, 100);
        }

        protected override void Dispose(bool disposing)
        {
            // The _disposed flag stops a second Dispose call from unsubscribing again or disposing
            // the base twice.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (Control != null)
                {
                    _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Unsubscribe(HandleScrollToTopMessage);
                    _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Unsubscribe(HandleScrollToBottomMessage);
                }
            }

            _disposed = true;
            base.Dispose(disposing);
        }
    }
}
