/*
 * Marks elements, by automation id, as visible or not and answers whether one should be visible;
 * also scrolls the page, turns the QR code FAB on or off and sets a date.
 */
using System;

namespace QuaveRa.App.Member.Shared.Services.UI
{
    public interface IUITestHelperService
    {
        void ClearVisibleElementList();

        bool ElementShouldBeVisible(string elementAutomationId);

        void MarkElementAsVisible(string elementAutomationId);

        void MarkElementAsNotVisible(string elementAutomationId);

        void ScrollPageToTop();

        void ScrollPageToBottom();

        void EnableDisableQrCodeFab(bool enabled);

        void UpdateDate(DateTime date);
    }
}
