namespace QuaveRa.Api.Gateway.Configuration.V2
{
    using QuaveRa.Api.Contracts.V2;
    using QuaveRa.Api.Gateway.V2.Clients;
    using QuaveRa.Api.Gateway.V2.Processors;
    using QuaveRa.Api.Gateway.Processors;
    using QuaveRa.Common.Contracts;
    using QuaveRa.Common.Contracts.Clients;

    /// <summary>
    /// Registers the V2 clients and the v2 request preprocessor, with the same request and
    /// response handlers as the main configuration.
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
            _dependencyRegistrar.Register<IBuddiesV2Client, BuddiesV2Client>();
            _dependencyRegistrar.Register<IDiagnosticsV2Client, DiagnosticsV2Client>();
            _dependencyRegistrar.Register<IFeedbackV2Client, FeedbackV2Client>();
            _dependencyRegistrar.Register<IGuestV2Client, GuestV2Client>();
            _dependencyRegistrar.Register<IGymSessionsV2Client, GymSessionsV2Client>();
            _dependencyRegistrar.Register<IGymsV2Client, GymsV2Client>();
            _dependencyRegistrar.Register<IMemberV2Client, MemberV2Client>();
            _dependencyRegistrar.Register<IMembershipV2Client, MembershipV2Client>();
            _dependencyRegistrar.Register<IMessagesV2Client, MessagesV2Client>();
            _dependencyRegistrar.Register<IQuestionnaireV2Client, QuestionnaireV2Client>();
            _dependencyRegistrar.Register<IUrlsV2Client, UrlsV2Client>();
            // The v2 clients put their routes after the base URL through this preprocessor; the
            // app registers its own v2 response processor.
            _dependencyRegistrar.Register<IRequestPreprocessorV2, ApiRequestPreprocessorV2>();
            // These are also registered by ClientDependencyConfiguration; which registration wins
            // when both run depends on the registrar.
            _dependencyRegistrar.Register<IRequestPreprocessor, ApiRequestPreprocessor>();
            _dependencyRegistrar.Register<IResponseProcessor, ApiResponseProcessor>();
        }
    }
}
