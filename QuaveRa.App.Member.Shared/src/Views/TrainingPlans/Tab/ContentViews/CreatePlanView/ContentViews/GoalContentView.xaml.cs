/*
 * A Xamarin.Forms view that exposes a tap command and its parameter as bindable properties. When
 * either value changes, a static callback copies it onto the inner Frame element's Command or
 * CommandParameter.
 */
using QuaveRa.Training.Api.Gateway;
using System;
using System.Windows.Input;

using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView.ContentViews
{
    public partial class GoalContentView : Xamarin.Forms.ContentView
    {
        /// <summary>
        /// The change callback runs whenever the value changes through SetValue, including from
        /// bindings, which do not go through the CLR setter below.
        /// </summary>
        internal static readonly Xamarin.Forms.BindableProperty FrameTappedCommandProperty = Xamarin.Forms.BindableProperty.Create("FrameTappedCommand", typeof(ICommand), typeof(GoalContentView), null, Xamarin.Forms.BindingMode.OneWay, propertyChanged: FrameTappedCommandPropertyChanged);
        internal static readonly Xamarin.Forms.BindableProperty FrameTappedCommandParameterProperty = Xamarin.Forms.BindableProperty.Create("FrameTappedCommandProperty", typeof(object), typeof(GoalContentView), null, Xamarin.Forms.BindingMode.OneWay, propertyChanged: FrameTappedCommandParameterPropertyChanged);

        public ICommand FrameTappedCommand
        {
            get { return (ICommand)GetValue(FrameTappedCommandProperty); }
            set
            {
                // Returning early on an equal value skips both the store and the extra change
                // notification.
                if (object.Equals(FrameTappedCommand, value))
                    return;

                SetValue(FrameTappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object FrameTappedCommandParameter
        {
            get { return GetValue(FrameTappedCommandParameterProperty); }
            set
            {
                if (object.Equals(FrameTappedCommandParameter, value))
                    return;

                SetValue(FrameTappedCommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        public GoalContentView()
        {
            // Builds the XAML tree, which creates the Frame element that both change callbacks
            // write to.
            InitializeComponent();
        }

        private static void FrameTappedCommandPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (GoalContentView)bindable;
            var command = newvalue as ICommand;
            // A null or non-ICommand value is not forwarded, so Frame keeps the command it last
            // received.
            if (command != null)
            {
                control.Frame.Command = command;
            }
        }

        private static void FrameTappedCommandParameterPropertyChanged(Xamarin.Forms.BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (GoalContentView)bindable;
            // Unlike the command, any value, including null, is passed straight to Frame.
            control.Frame.CommandParameter = newvalue;
        }
    }
}
