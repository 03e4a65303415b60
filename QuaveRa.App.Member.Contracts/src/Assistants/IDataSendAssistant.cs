using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Assistants
{
    /// <summary>
    /// This assistant class is useful for sending data with extra defaults.
    /// This includes calling sending even when offline.
    /// </summary>
    public interface IDataSendAssistant
    {
        /// <summary>
        /// When trackingKey is omitted, the compiler passes the calling member's name. Any explicit
        /// value, null included, overrides that.
        /// </summary>
        Task<T> Send<T>(Func<Task<T>> function, [CallerMemberName] string trackingKey = null);

        /// <summary>
        /// Same as above, for calls that return no value.
        /// </summary>
        Task Send(Func<Task> function, [CallerMemberName] string trackingKey = null);
    }
}
