/*
 * Maps the gateway's client interfaces to their implementations, plus a request preprocessor,
 * through an injected registrar. The constructor only stores the registrar, and nothing is
 * registered until RegisterDependencies is called.
 */
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Gateway.Clients;

using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway
{
public class TrainingClientDependencyConfiguration
{
	private readonly IRegisterDependencies _dependencyRegistrar;

	public TrainingClientDependencyConfiguration(IRegisterDependencies dependencyRegistrar)
	{
		_dependencyRegistrar = dependencyRegistrar;
	}

	/// <summary>
	/// Each call pairs one interface with one implementation. Lifetimes, and what happens if this
	/// method runs twice, are left to the IRegisterDependencies implementation.
	/// </summary>
	public void RegisterDependencies()
	{
		_dependencyRegistrar.Register<IBodyPartsClient, BodyPartsClient>();
		_dependencyRegistrar.Register<IDiagnosticClient, DiagnosticClient>();
		_dependencyRegistrar.Register<IEquipmentGuidesClient, EquipmentGuidesClient>();
		_dependencyRegistrar.Register<IPackagesClient, PackagesClient>();
		_dependencyRegistrar.Register<IPersonalTrainersClient, PersonalTrainersClient>();
		_dependencyRegistrar.Register<IPersonalTrainingClient, PersonalTrainingClient>();
		_dependencyRegistrar.Register<IResourcesClient, ResourcesClient>();
		_dependencyRegistrar.Register<ITrainingPlansClient, TrainingPlansClient>();
		_dependencyRegistrar.Register<IVideosClient, VideosClient>();

		//preprocessor
		_dependencyRegistrar.Register<IRequestPreprocessor, ApiRequestPreprocessor>();
	}
}
}
