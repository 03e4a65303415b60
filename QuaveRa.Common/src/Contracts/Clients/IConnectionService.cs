/*
 * Reports whether internet access is currently available, as a boolean.
 */
namespace QuaveRa.Common.Contracts.Clients
{
    public interface IConnectionService
    {
        bool InternetAccessAvailable();
    }
}
