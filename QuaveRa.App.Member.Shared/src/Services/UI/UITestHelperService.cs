/*
 * Supports UI tests by keeping a set of automation IDs marked visible and by publishing events
 * through the Prism event aggregator. Publishing those events asks subscribed views to scroll,
 * toggle the QR code button or change the date. The visible list is kept only in memory for the
 * lifetime of the instance. Calls that mark an element visible or not visible change what
 * ElementShouldBeVisible later reports.
 */
using System;
using System.Collections.Generic;
using QuaveRa.App.Common.Events;
using QuaveRa.App.Member.Shared.Events;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public class UITestHelperService : IUITestHelperService
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Holds no duplicates, because adding is skipped when the ID is already present.
        /// </summary>
        private List<string> VisibleElements;

        public UITestHelperService(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            VisibleElements = new List<string>();
        }

        public void ClearVisibleElementList()
        {
            VisibleElements.Clear();
        }

        /// <summary>
        /// Removing an ID that is not in the list does nothing.
        /// </summary>
        public void MarkElementAsNotVisible(string elementAutomationId)
        {
            if (VisibleElements.Contains(elementAutomationId))
            {
                VisibleElements.Remove(elementAutomationId);
            }
        }

        public void MarkElementAsVisible(string elementAutomationId)
        {
            if (!VisibleElements.Contains(elementAutomationId))
            {
                VisibleElements.Add(elementAutomationId);
            }
        }

        public bool ElementShouldBeVisible(string elementAutomationId)
        {
            return VisibleElements.Contains(elementAutomationId);
        }

        /// <summary>
        /// The event carries no payload, and each subscriber decides how to scroll.
        /// </summary>
        public void ScrollPageToTop()
        {
            _eventAggregator.GetEvent<ScrollToTopMessageEvent>().Publish();
        }

        public void ScrollPageToBottom()
        {
            _eventAggregator.GetEvent<ScrollToBottomMessageEvent>().Publish();
        }

        public void EnableDisableQrCodeFab(bool enabled)
        {
            _eventAggregator.GetEvent<QrCodeFabEvent>().Publish(new QrCodeFabEventArgs { IsEnabled = enabled });
        }

        public void UpdateDate(DateTime date)
        {
            _eventAggregator.GetEvent<UpdateDateEvent>().Publish(new UpdateDateEventArgs { Date = date });
        }
    }
}
