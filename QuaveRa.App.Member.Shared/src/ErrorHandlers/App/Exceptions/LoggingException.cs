/*
 * Carries the fixed message "Error while logging"; the first constructor argument becomes
 * InnerException and the second is kept in LogException.
 */
using System;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions
{
    public class LoggingException : Exception
    {
        public Exception LogException { get; }
        public LoggingException(Exception logException, Exception originalException) : base("Error while logging", logException)
        {
            LogException = originalException;
        }
    }
}
