// Stand-in for Prism's view-model location (Prism.Mvvm): which view model a view gets, and the attached property that asks for it.
using System;
using System.Collections.Concurrent;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocationProvider
    {
        private static readonly ConcurrentDictionary<Type, Type> ViewModels = new ConcurrentDictionary<Type, Type>();

        public static void Register<TView, TViewModel>() => ViewModels[typeof(TView)] = typeof(TViewModel);

        internal static Type GetViewModelType(Type viewType) => ViewModels.TryGetValue(viewType, out var viewModelType) ? viewModelType : null;
    }

    public static class ViewModelLocator
    {
        /// <summary>True: the view's BindingContext becomes its registered view model, built by the container.</summary>
        public static readonly BindableProperty AutowireViewModelProperty =
            BindableProperty.CreateAttached("AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        private static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true)
            {
                Autowire(bindable);
            }
        }

        /// <summary>
        /// Sets the view model registered for the view's type, if any. A navigation service the view model
        /// asks for is bound to the view when the view is a page.
        /// </summary>
        internal static bool Autowire(BindableObject view)
        {
            var viewModelType = ViewModelLocationProvider.GetViewModelType(view.GetType());
            var container = PrismApplicationBase.CurrentContainer;
            if (viewModelType == null || container == null)
            {
                return false;
            }

            using (NavigationContext.For(view as Page))
            {
                view.BindingContext = container.Resolve(viewModelType);
            }

            return true;
        }
    }
}
