using QuaveRa.App.Member.Contracts.Actions;
using QuaveRa.Api.Contracts;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Factories
{
    /// <summary>
    /// Provides a factory pattern to return the action that the member could take
    /// based on the state of their member and the class details combined.
    /// </summary>
    public interface IClassDetailsActionFactory
    {
        /// <summary>
        /// Either argument may be null when the class or member state is unknown. The returned
        /// action may be null when none applies.
        /// </summary>
        Task<IClassDetailsAction> GetAction(ClassBookingAction? bookingAction, MemberBookingStatus? bookingStatus);
    }
}
