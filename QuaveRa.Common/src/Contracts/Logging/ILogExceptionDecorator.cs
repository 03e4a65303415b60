/*
 * Receives a log entry to act on and returns a boolean result.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    public interface ILogExceptionDecorator
    {
        bool Handle(ILogException logException);
    }
}
