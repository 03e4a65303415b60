/*
 * Posts a named event; a second overload attaches UserEventProperties.
 */
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IUserEventService
	{
		void PostEvent(string name);

		void PostEvent(string name, UserEventProperties properties);
	}
}
