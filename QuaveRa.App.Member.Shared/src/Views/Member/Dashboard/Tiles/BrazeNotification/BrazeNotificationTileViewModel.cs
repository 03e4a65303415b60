/*
 * Drives a notification tile: it accepts only cards flagged IsNotificationTile and, when data is
 * updated, copies the current card's "Type" extra and its description into two bindable strings.
 * Both setters compare ordinally and raise a change notification only when the text really
 * differs.
 */
using System;
using QuaveRa.App.Member.Shared.Constants.System;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeNotification
{
    public class BrazeNotificationTileViewModel : BrazeTileViewModelBase
    {
        /// <summary>
        /// Key looked up in the card's extras to fill NotificationType.
        /// </summary>
        private const string NotificationTypeValue = "Type";
        private string _notificationType;
        private string _description;

        public string NotificationType
        {
            get => _notificationType;
            set
            {
                // Setting the same text, or null over null, returns early without notifying
                // bindings.
                if (string.Equals(_notificationType, value, StringComparison.Ordinal)) return;
                _notificationType = value;
                OnPropertyChanged();
            }
        }
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                OnPropertyChanged();
            }
        }

        public BrazeNotificationTileViewModel(IViewModelBaseServices baseViewModelServices, IMessagingService messagingService, IUserEventService userEventService, IDashboardConfigProvider dashboardConfigProvider) 
            : base(baseViewModelServices, messagingService, userEventService, dashboardConfigProvider)
        {
        }

        protected override bool IsValidContentCard(IContentCard card) => card.IsNotificationTile;
        public override void OnDataUpdated()
        {
            // Fields are read only from a ClassicCardModel; for any other card, or a null
            // CurrentCard, both properties keep their previous values.
            if (CurrentCard is ClassicCardModel card)
            {
                NotificationType = card.GetExtra(NotificationTypeValue);
                Description = card.Description;
            }
        }
    }
}
