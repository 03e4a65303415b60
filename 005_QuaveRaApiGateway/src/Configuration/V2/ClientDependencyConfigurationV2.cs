namespace QuaveRa.Api.Gateway.Configuration.V2
{
    using QuaveRa.Api.Gateway.Clients.V2;
    using QuaveRa.Api.Gateway.Processors;
    using QuaveRa.Common.Contracts;
    using QuaveRa.Common.Contracts.Clients;

    /// <summary>
    /// Registers the V2 booking client with the same request and response handlers as the main
    /// configuration.
    /// </summary>
    public class ClientDependencyConfigurationV2
    {
        private readonly IRegisterDependencies _dependencyRegistrar;

        public ClientDependencyConfigurationV2(IRegisterDependencies dependencyRegistrar)
        {
            _dependencyRegistrar = dependencyRegistrar;
        }

        public void RegisterDependencies()
        {
            _dependencyRegistrar.Register<IBookingV2Client, BookingV2Client>();
            // These are also registered by ClientDependencyConfiguration; which registration wins
            // when both run depends on the registrar.
            _dependencyRegistrar.Register<IRequestPreprocessor, ApiRequestPreprocessor>();
            _dependencyRegistrar.Register<IResponseProcessor, ApiResponseProcessor>();
        }
    }
}
