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

        /// <summary>
        /// Needs a container that resolves registrations by name; the container stand-in
        /// (stubs/Prism, stubs/DryIoc) has no such lookup yet, so this says so instead of handing
        /// back the unnamed registration.
        /// </summary>
        public T Resolve<T>(string name)
            => throw new NotSupportedException($"Resolving '{name}' needs named resolution, which the container stand-in does not offer yet.");

        public T Resolve<T>() => _containerProvider.Resolve<T>();
    }
}
