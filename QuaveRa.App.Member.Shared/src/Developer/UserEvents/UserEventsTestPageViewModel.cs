/*
 * Lists every public static UserEventType field on WellKnownUserEvents, found by reflection, for a
 * developer test screen. Picking an entry runs UserEventSelectedAsync through the command, which
 * posts that event with no properties and then shows a confirmation alert.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Developer.UserEvents
{
	public class UserEventsTestPageViewModel : ViewModelBase
	{
		readonly IUserEventService _userEventService;

		List<UserEventType> _userEvents;
		public List<UserEventType> UserEvents
		{
			get { return this._userEvents; }
			set
			{
				// List equality here is by reference, so assigning the same list instance again
				// raises no change notification.
				if (Equals(this.UserEvents, value)) return;
				this._userEvents = value;
				OnPropertyChanged();
			}
		}

		ICommand _userEventSelectedCommand;
		public ICommand UserEventSelectedCommand
        {
			get { return this._userEventSelectedCommand; }
			set
			{
				if (Equals(this._userEventSelectedCommand, value)) return;
				this._userEventSelectedCommand = value;
				OnPropertyChanged();
			}
        }

		public UserEventsTestPageViewModel(IUserEventService userEventService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
		{
			this._userEventService = userEventService;
			// The instance is built only to reach its Type; GetValue(null) works because the
			// fields are static, and reflection does not promise declaration order.
			this.UserEvents = new WellKnownUserEvents().GetType().GetFields(BindingFlags.Public | BindingFlags.Static)
									   .Where(x => x.FieldType == typeof(UserEventType))
									   .Select(x => (UserEventType)x.GetValue(null)).ToList();

			UserEventSelectedCommand = HandledByPrismAsync<UserEventType>(this.UserEventSelectedAsync);
		}
		
		private Task UserEventSelectedAsync(UserEventType selectedUserEventType)
        {
			// The null is cast so the call binds to the overload taking UserEventProperties; the
			// alert then reports the call, not delivery.
			this._userEventService.PostEvent(selectedUserEventType, (UserEventProperties)null);

			return PopupDialogService.AlertAsync($"Send '{selectedUserEventType.EventName}' Event", "Call to the User Event service has been made. Please check Braze dashboard to see if the event has appeared as expected.", null, DialogIcons.Tick);
		}
	}
}
