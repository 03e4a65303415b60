/*
 * Extends IRegisterDependencies with app-level container registration: factory and instance
 * singletons, one implementation under many interfaces, pages for navigation with optional view
 * models, content views, sub-tabs, and initialisers applied during DryIoc resolution.
 */
using Prism.Ioc;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Member.Shared.Views;
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared
{
    public interface IRegisterAppDependencies : IRegisterDependencies
    {
        /// <summary>
        /// Returns the registrar itself, so singleton registrations can be chained.
        /// </summary>
        IRegisterAppDependencies RegisterSingleton(
            Type type,
            Func<IContainerProvider, object> factoryMethod);

        void RegisterMany<TImplementation>(
            params Type[] interfaces);

        void RegisterManySingleton<TImplementation>(
            params Type[] interfaces);

        void RegisterForNavigation<TView>()
            where TView : Page;

        void RegisterForNavigation<TView, TModel>()
            where TView : Page
            where TModel : class;

        void RegisterInstance(
            Type type,
            object instance);

        /// <summary>
        /// Constraints require a ContentView and a view model that implements
        /// IContentViewViewModel, while TPage only has to be a class.
        /// </summary>
        void RegisterContentView<TPage, TView, TModel>()
            where TPage : class
            where TView : ContentView
            where TModel : IContentViewViewModel;

        void RegisterSubTab<TView, TViewModel>()
            where TView : ContentView
            where TViewModel : ISubTabViewModel;
        
        void RegisterInitializer<TInterface>(
            Action<TInterface, DryIoc.IResolverContext> initialiser, 
            Func<DryIoc.Request, bool> condition = null);
    }

}
