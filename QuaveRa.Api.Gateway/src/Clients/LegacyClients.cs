/*
 * Three v1 client classes, each pairing V1ClientBase with one of the empty client interfaces, so
 * that each interface the gateway registers has a concrete type.
 */
namespace QuaveRa.Api.Gateway.Clients
{
    using QuaveRa.Api.Contracts.Interfaces;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;

    // The v1 clients registered for the interfaces that declare no calls.

    public class ClassesClient : V1ClientBase, IClassesClient
    {
        /// <summary>
        /// Only forwards its dependencies; nothing is stored or checked here, so a null argument
        /// reaches V1ClientBase unchanged.
        /// </summary>
        public ClassesClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }
    }

    public class GymsClient : V1ClientBase, IGymsClient
    {
        /// <summary>
        /// Same forwarding as ClassesClient.
        /// </summary>
        public GymsClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }
    }

    public class GuestClient : V1ClientBase, IGuestClient
    {
        /// <summary>
        /// Same forwarding as ClassesClient.
        /// </summary>
        public GuestClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }
    }
}
