/*
 * Binds each gateway client interface, along with the request preprocessor, the response processor
 * and the brand header provider, to its concrete type through the injected registrar. The
 * constructor only stores the registrar, so nothing is bound until RegisterDependencies is called,
 * and that call must come before any of these interfaces is resolved.
 */
namespace QuaveRa.Api.Gateway
{
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Gateway.Clients;
    using QuaveRa.Api.Gateway.Processors;
    using QuaveRa.Api.Gateway.Providers;
    using QuaveRa.Common.Contracts;
    using QuaveRa.Common.Contracts.Clients;
    using QuaveRa.Api.Gateway.V1.Clients;
    using IRegisterDependencies = QuaveRa.Common.Contracts.IRegisterDependencies;
    using IResponseProcessor = QuaveRa.Common.Contracts.Clients.IResponseProcessor;

    public class ClientDependencyConfiguration
    {
        private readonly IRegisterDependencies _dependencyRegistrar;

        public ClientDependencyConfiguration(IRegisterDependencies dependencyRegistrar)
        {
            _dependencyRegistrar = dependencyRegistrar;
        }

        public void RegisterDependencies()
        {
            _dependencyRegistrar.Register<IMemberClient, MemberClient>();
            _dependencyRegistrar.Register<IClassesClient, ClassesClient>();
            _dependencyRegistrar.Register<IDiagnosticClient, DiagnosticClient>();
            _dependencyRegistrar.Register<IGuestClient, GuestClient>();
            _dependencyRegistrar.Register<IGymsClient, GymsClient>();
            _dependencyRegistrar.Register<IHelpClient, HelpClient>();
            _dependencyRegistrar.Register<IMetricsClient, MetricsClient>();
            _dependencyRegistrar.Register<IRequestPreprocessor, ApiRequestPreprocessor>();
            _dependencyRegistrar.Register<IResponseProcessor, ApiResponseProcessor>();
            // This provider yields a null header, so ApiRequestPreprocessor adds no brand header
            // under this configuration.
            _dependencyRegistrar.Register<IBrandHeaderProvider, NullBrandHeaderProvider>();
        }
    }
}
