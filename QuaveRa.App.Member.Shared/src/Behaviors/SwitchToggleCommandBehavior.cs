/*
 * Runs Command with a null parameter whenever the attached Switch's toggled state changes, in
 * either direction, if a command is set and can execute.
 */
using System.Windows.Input;
using Prism.Behaviors;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Behaviors
{
    public class SwitchToggleCommandBehavior : Behavior<Switch>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null, BindingMode.TwoWay);

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                    return;

                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        protected override void OnAttachedTo(Switch bindable)
        {
            bindable.Toggled += Switch_Toggled;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Switch bindable)
        {
            bindable.Toggled -= Switch_Toggled;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// The new state in e.Value is not passed on, so the command must get the toggle state
        /// elsewhere, such as from a binding on IsToggled.
        /// </summary>
        private void Switch_Toggled(object sender, ToggledEventArgs e)
        {
            if (Command == null)
                return;

            if (Command.CanExecute(null))
            {
                Command.Execute(null);
            }
        }
    }
}
