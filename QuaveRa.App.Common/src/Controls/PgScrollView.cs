/*
 * A ScrollView with the vertical scroll bar hidden that scrolls itself to the top or the bottom
 * when the event aggregator publishes ScrollToTopMessageEvent or ScrollToBottomMessageEvent. The
 * constructor resolves the aggregator from the shared container, so the container must be set up
 * before any instance is created. Each instance subscribes to both events, and Dispose removes
 * both subscriptions.
 */
namespace QuaveRa.App.Common.Controls
{
    using System;
    using System.ComponentModel;

    using Prism.Events;
    using Prism.Ioc;

    using QuaveRa.App.Common.Events;
    using QuaveRa.App.Common.Ioc;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public class PgScrollView : ScrollView, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;

        public PgScrollView()
            : base()
        {
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            _eventAggregator = ContainerProvider.Container.Resolve<IEventAggregator>();
            _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Subscribe(this.HandleScrollToTopMessage);
            _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Subscribe(this.HandleScrollToBottomMessage);
        }

        private void HandleScrollToTopMessage()
        {
            // Scrolling is queued on the main thread because the message may arrive on another
            // thread; the returned task is not awaited.
            Device.BeginInvokeOnMainThread(() => this.ScrollToAsync(0d, 0d, false));
        }

        private void HandleScrollToBottomMessage()
        {
            Device.BeginInvokeOnMainThread(() => this.ScrollToAsync(this.Content, ScrollToPosition.End, false));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Unsubscribe(this.HandleScrollToTopMessage);
                _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Unsubscribe(this.HandleScrollToBottomMessage);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
