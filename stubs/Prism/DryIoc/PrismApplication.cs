// Stand-in for Prism.DryIoc: the application base over the DryIoc container, and the registry's access to that container.
using System;
using DryIoc;
using Prism.Ioc;

namespace Prism.DryIoc
{
    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication(IPlatformInitializer platformInitializer = null) : base(platformInitializer)
        {
        }

        /// <summary>
        /// The container gets DryIoc's default rules. Prism.DryIoc sets its own, among them
        /// resolving unregistered concrete types and letting a later registration replace an
        /// earlier one.
        /// </summary>
        protected override IContainerExtension CreateContainerExtension() => new DryIocContainerExtension(new Container());
    }

    public static class PrismIocExtensions
    {
        /// <summary>The DryIoc container behind the registry, for what the registry does not expose (initializers).</summary>
        public static IContainer GetContainer(this IContainerRegistry containerRegistry)
            => ((DryIocContainerExtension)containerRegistry).Instance;
    }

    internal sealed class DryIocContainerExtension : IContainerExtension
    {
        public DryIocContainerExtension(IContainer container)
        {
            Instance = container;
        }

        public IContainer Instance { get; }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.Register(from, to);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Instance.Register(from, to, name: name);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.Register(from, to, singleton: true);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            Instance.RegisterDelegate(type, _ => factoryMethod(this), singleton: true);
            return this;
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        public IContainerRegistry RegisterMany(Type type, params Type[] serviceTypes)
        {
            Instance.RegisterMany(type, serviceTypes, singleton: false);
            return this;
        }

        public IContainerRegistry RegisterManySingleton(Type type, params Type[] serviceTypes)
        {
            Instance.RegisterMany(type, serviceTypes, singleton: true);
            return this;
        }

        public object Resolve(Type type) => Instance.Resolve(type);

        public object Resolve(Type type, string name) => Instance.Resolve(type, name);

        public T Resolve<T>() => Instance.Resolve<T>();
    }
}
