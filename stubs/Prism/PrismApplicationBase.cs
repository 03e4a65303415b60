// Stand-in for Prism's application base: builds the container, registers Prism's services, then the platform's and the app's.
using System;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>Registers the platform's own services into the shared container before the app's.</summary>
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    /// <summary>Told whether its page is the selected tab of a TabbedPage.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
    }

    public abstract class PrismApplicationBase : Application
    {
        private readonly IContainerExtension _containerExtension;

        /// <summary>
        /// Everything happens here, in this order: the container, Prism's own services, the platform
        /// initializer's RegisterTypes, the app's RegisterTypes, then OnInitialized.
        /// </summary>
        protected PrismApplicationBase(IPlatformInitializer platformInitializer = null)
        {
            _containerExtension = CreateContainerExtension();
            CurrentContainer = _containerExtension;
            RegisterRequiredTypes(_containerExtension);
            platformInitializer?.RegisterTypes(_containerExtension);
            RegisterTypes(_containerExtension);
            NavigationService = _containerExtension.Resolve<INavigationService>();
            OnInitialized();
        }

        /// <summary>The container of the application built last; used where XAML or a locator has no other way in.</summary>
        internal static IContainerProvider CurrentContainer { get; private set; }

        public IContainerProvider Container => _containerExtension;

        /// <summary>Not bound to a page: relative navigation starts from the page on screen.</summary>
        protected INavigationService NavigationService { get; set; }

        protected abstract IContainerExtension CreateContainerExtension();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance(typeof(IContainerExtension), _containerExtension);
            containerRegistry.RegisterInstance(typeof(IContainerProvider), _containerExtension);
            containerRegistry.RegisterInstance(typeof(IContainerRegistry), _containerExtension);
            containerRegistry.RegisterSingleton(typeof(IEventAggregator), typeof(EventAggregator));
            containerRegistry.RegisterSingleton(typeof(IDeviceService), typeof(DeviceService));
            // Each view model gets a navigation service bound to the page it is created for.
            containerRegistry.Register(typeof(INavigationService), typeof(PageNavigationService));
        }
    }
}
