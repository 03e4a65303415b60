/*
 * An image button that stays in the accessibility tree. Each click reports the class name, an
 * event label and the sender's AutomationId to a tracking service.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgImageButton : ImageButton
    {
        public PgImageButton()
        {
            Clicked += ImageButton_Clicked;
            AutomationProperties.SetIsInAccessibleTree(this, true);
        }

        private void ImageButton_Clicked(object sender, EventArgs e)
        {
            // AutomationId is sent only when the sender is an Element; otherwise null is passed.
            var toggled = sender as Element;
            QuaveRa.App.Common.Services.TrackingAppCenterService.TrackInteractionStatic(GetType().Name, "ImageButton_Clicked", toggled?.AutomationId);
        }
    }
}
