using System;
using Prism.Ioc;

namespace QuaveRa.App.Member.Shared.Providers
{
    /// <summary>
    /// Resolves services from the app's container, by registration name where one is given.
    /// </summary>
    public class NamedInterfaceProvider : INamedInterfaceProvider
    {
        private readonly IContainerProvider _containerProvider;

        public NamedInterfaceProvider(IContainerProvider containerProvider)
        {
            _containerProvider = containerProvider;
        }

        public T Resolve<T>(string name) => (T)_containerProvider.Resolve(typeof(T), name);

        public T Resolve<T>() => _containerProvider.Resolve<T>();
    }
}
