namespace QuaveRa.Api.Contracts.Interfaces
{
    using System.Threading.Tasks;

    // The customer API's names for the client plumbing contracts of QuaveRa.Common: the app and
    // the gateway name them here, and each is the Common contract of the same name.

    public interface IConnectionService : QuaveRa.Common.Contracts.Clients.IConnectionService
    {
    }

    public interface IAuthTokenProvider : QuaveRa.Common.Contracts.Clients.IAuthTokenProvider
    {
    }

    public interface IHttpClientProvider : QuaveRa.Common.Contracts.Clients.IHttpClientProvider
    {
    }

    public interface IResponseProcessor : QuaveRa.Common.Contracts.Clients.IResponseProcessor
    {
    }

    public interface IRegisterDependencies : QuaveRa.Common.Contracts.IRegisterDependencies
    {
    }

    /// <summary>
    /// The culture name sent as Accept-Language, e.g. "en-GB".
    /// </summary>
    public interface ICultureProvider
    {
        Task<string> GetCurrentCultureNameAsync();
    }
}
