/*
 * Adapts Prism's container registry to three registration interfaces. Most methods pass their
 * generic or Type arguments straight to IContainerRegistry. Initializers go to the underlying
 * DryIoc container instead, and content-view pairs go to ViewModelLocationProvider rather than the
 * container. The registrar keeps only the two references taken in the constructor, so every
 * registration lands in the registry that was passed in.
 */
using System;
using DryIoc;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.Training.Api.Contracts;
using Prism.DryIoc;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;
using static Prism.Ioc.IContainerRegistryExtensions;

namespace QuaveRa.App.Member.Shared
{
    public class PrismDependencyRegistrar : IRegisterAppDependencies, Api.Contracts.Interfaces.IRegisterDependencies, Training.Api.Contracts.IRegisterDependencies
    {
        private readonly IContainerRegistry _containerRegistry;
        /// <summary>
        /// The DryIoc container behind the Prism registry, read once in the constructor and used
        /// only by RegisterInitializer.
        /// </summary>
        private readonly IContainer _container;

        public PrismDependencyRegistrar(IContainerRegistry containerRegistry)
        {
            _containerRegistry = containerRegistry;
            _container = containerRegistry.GetContainer();
        }

        public void RegisterForNavigation<TView>() where TView : Page => _containerRegistry.RegisterForNavigation<TView>();

        public void RegisterForNavigation<TView, TModel>() where TView : Page where TModel : class
            => _containerRegistry.RegisterForNavigation<TView, TModel>();

        public void RegisterInstance(Type type, object instance) => _containerRegistry.RegisterInstance(type, instance);

        /// <summary>
        /// Only records the TView to TModel pairing with ViewModelLocationProvider, so the view
        /// model can be located when the view is auto-wired. Nothing is added to the container, and
        /// the body does not use TPage.
        /// </summary>
        public void RegisterContentView<TPage, TView, TModel>() where TPage : class where TModel : IContentViewViewModel where TView : ContentView
        {
            ViewModelLocationProvider.Register<TView, TModel>();
        }

        public void Register<TInterface, TImplementation>() where TImplementation : TInterface => _containerRegistry.Register<TInterface, TImplementation>();

        /// <summary>
        /// Named registration: the same interface can be registered several times under different
        /// names and resolved by name.
        /// </summary>
        public void Register<TInterface, TImplementation>(string name) where TImplementation : TInterface =>
            _containerRegistry.Register<TInterface, TImplementation>(name);

        /// <summary>
        /// Registers TImplementation as each of the given interface types in one call.
        /// </summary>
        public void RegisterMany<TImplementation>(params Type[] interfaces)
        {
            _containerRegistry.RegisterMany<TImplementation>(interfaces);
        }

        public void RegisterSingleton<TInterface, TImplementation>() where TImplementation : TInterface
            => _containerRegistry.RegisterSingleton<TInterface, TImplementation>();

        /// <summary>
        /// Returns this so registrations can be chained. The generic extension below routes through
        /// here.
        /// </summary>
        public IRegisterAppDependencies RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            _containerRegistry.RegisterSingleton(type, factoryMethod);
            return this;
        }

        public void RegisterManySingleton<TImplementation>(params Type[] interfaces)
        {
            _containerRegistry.RegisterManySingleton<TImplementation>(interfaces);
        }

        public void RegisterSubTab<TView, TViewModel>() where TView : ContentView where TViewModel : ISubTabViewModel
        {   }

        /// <summary>
        /// Goes straight to DryIoc: the initializer runs on each resolved service matching
        /// TInterface after it is created. A null condition applies it to every such request.
        /// </summary>
        public void RegisterInitializer<TInterface>(Action<TInterface, IResolverContext> initialiser, Func<Request, bool> condition = null)
        {
            _container.RegisterInitializer(initialiser, condition);
        }
    }

    public static class PrismDependencyRegistrarExtension
    {
        /// <summary>
        /// Turns the type argument into a Type, e.g. RegisterSingleton&lt;IFoo&gt;(f) becomes
        /// RegisterSingleton(typeof(IFoo), f), and returns the same registrar for chaining.
        /// </summary>
        public static IRegisterAppDependencies RegisterSingleton<T>(this IRegisterAppDependencies containerRegistry, Func<IContainerProvider, object> factoryMethod)
        {
            return containerRegistry.RegisterSingleton(typeof(T), factoryMethod);
        }
    }
}
