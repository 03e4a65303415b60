using System;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts;

namespace QuaveRa.App.Member.Contracts.Actions
{
    /// <summary>
    /// Provides a structure for an action that the member can make against a class.
    /// This includes things like book, cancel, leave waiting list and so forth.
    /// </summary>
    public interface IClassDetailsAction
    {
        /// <summary>
        /// Allows us to handle the the action with a specific booking status and/or action, or to handle it in
        /// a class based on some other member details.
        /// This means that before the factory can decide which action to use based on the 
        /// current member's class details, but after it can check the current member meets specific criteria.
        /// </summary>
        Task<bool> CanHandleAsync(ClassBookingAction availableAction, MemberBookingStatus bookingStatus);
        
        /// <summary>
        /// Gets a value indicating whether the app should display a button allowing the member
        /// to execute the defined action.
        /// </summary>
        bool IsButtonEnabled { get; }

        /// <summary>
        /// Returns a lambda expression for executing the given action.
        /// </summary>
        Func<Task<ClassActionResult>> GetAction(ClassData currentClass);

        /// <summary>
        /// Gets a value indicating whether the next page should be an external browser or not.
        /// </summary>
        bool IsNextPageExternal { get; }

        /// <summary>
        /// Gets a value indicating whether the next page should be an Embedded browser or not.
        /// </summary>
        bool IsNextPageEmbeddedBrowser { get; }

        /// <summary>
        /// Gets the URL that the app should redirect the user to after this action is executed.
        /// This may provide an authentication token in some cases to allow single-sign-on for the member's benefit.
        /// </summary>
        string GetNextPage { get; }

        /// <summary>
        /// Gets a value indicating whether the event <see cref="Api.Contracts.WellKnownNotifications.MemberBookingStatusChanged"/>
        /// should be published.
        /// </summary>
        bool ShouldPublishUpdateEvent { get; }

        /// <summary>
        /// Gets the name of the User event we can send to the backend to track the user's behavior.
        /// </summary>
        /// <param name="currentClass">the current class.</param>
        /// <returns>the user event name.</returns>
        string GetUserEventName(ClassData currentClass);
    }
}
