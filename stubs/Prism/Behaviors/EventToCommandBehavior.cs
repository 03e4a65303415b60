// Stand-in for Prism's behaviors (Prism.Behaviors): runs a command when an event of the attached view is raised.
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prism.Behaviors
{
    /// <summary>A behavior whose BindingContext follows the view it is attached to, so its bindings reach the view model.</summary>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            bindable.BindingContextChanged -= OnBindingContextChanged;
            BindingContext = null;
            AssociatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e) => BindingContext = AssociatedObject?.BindingContext;
    }

    public class EventToCommandBehavior : BehaviorBase<VisualElement>
    {
        /// <summary>
        /// There is no change handler here. EventName is read only in OnAttachedTo, so setting it
        /// later leaves the old event hooked, whereas Prism unhooks it and hooks the new one.
        /// </summary>
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        private EventInfo _event;
        private Delegate _handler;

        /// <summary>Name of the attached view's event, e.g. "TextChanged".</summary>
        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>Passed to the command; when unset, the event's arguments are.</summary>
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _event = bindable.GetType().GetRuntimeEvent(EventName)
                     ?? throw new ArgumentException($"{bindable.GetType().Name} has no event '{EventName}'.");
            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEventRaised));
            _handler = method.CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _event?.RemoveEventHandler(bindable, _handler);
            _event = null;
            _handler = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnEventRaised(object sender, EventArgs eventArgs)
        {
            // Prism can also build the parameter through EventArgsConverter or
            // EventArgsParameterPath; this stub has neither.
            var parameter = IsSet(CommandParameterProperty) ? CommandParameter : eventArgs;
            if (Command != null && Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }
    }
}
