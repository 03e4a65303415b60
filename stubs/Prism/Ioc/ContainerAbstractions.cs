// Stand-in for Prism's container abstraction (Prism.Ioc): registry, provider and the registry extensions the app calls.
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry Register(Type from, Type to);
        IContainerRegistry Register(Type from, Type to, string name);
        IContainerRegistry RegisterSingleton(Type from, Type to);
        IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod);
        IContainerRegistry RegisterInstance(Type type, object instance);

        /// <summary>Transient: each listed service gets a new <paramref name="type"/> object.</summary>
        IContainerRegistry RegisterMany(Type type, params Type[] serviceTypes);

        /// <summary>One shared <paramref name="type"/> object behind every listed service.</summary>
        IContainerRegistry RegisterManySingleton(Type type, params Type[] serviceTypes);
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);
        object Resolve(Type type, string name);
        T Resolve<T>();
    }

    public interface IContainerExtension : IContainerRegistry, IContainerProvider
    {
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
            => registry.Register(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom
            => registry.Register(typeof(TFrom), typeof(TTo), name);

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
            => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance)
            => registry.RegisterInstance(typeof(T), instance);

        public static IContainerRegistry RegisterMany<T>(this IContainerRegistry registry, params Type[] serviceTypes)
            => registry.RegisterMany(typeof(T), serviceTypes);

        public static IContainerRegistry RegisterManySingleton<T>(this IContainerRegistry registry, params Type[] serviceTypes)
            => registry.RegisterManySingleton(typeof(T), serviceTypes);

        /// <summary>The page is navigated to by its class name.</summary>
        public static void RegisterForNavigation<TView>(this IContainerRegistry registry) where TView : Page
        {
            registry.Register(typeof(TView), typeof(TView));
            NavigationRegistry.Register(typeof(TView).Name, typeof(TView));
        }

        /// <summary>The page is navigated to by its class name and gets a <typeparamref name="TViewModel"/> as binding context.</summary>
        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry) where TView : Page
        {
            registry.RegisterForNavigation<TView>();
            ViewModelLocationProvider.Register<TView, TViewModel>();
        }
    }

    /// <summary>XAML markup extension that resolves <typeparamref name="T"/> (registered or not) from the app's container.</summary>
    public class ContainerProvider<T> : IMarkupExtension<T>
    {
        public T ProvideValue(IServiceProvider serviceProvider) => Resolve();

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => Resolve();

        public static implicit operator T(ContainerProvider<T> provider) => Resolve();

        private static T Resolve()
        {
            var container = PrismApplicationBase.CurrentContainer
                            ?? throw new InvalidOperationException("No Prism application has built its container yet.");
            return (T)container.Resolve(typeof(T));
        }
    }
}
