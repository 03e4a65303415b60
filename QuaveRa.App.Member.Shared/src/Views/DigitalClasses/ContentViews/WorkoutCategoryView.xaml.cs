/*
 * Wraps a Frame defined in XAML in a reusable content view, so that a tap command and its
 * parameter can be bound from outside. A value set through either bindable property, by binding or
 * by the CLR setters, reaches its property-changed callback, and that callback copies the value
 * onto the inner Frame. Measuring first adjusts the Frame's image height from the offered width,
 * then hands over to the base layout.
 */
using System.ComponentModel;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using QuaveRa.App.Member.Shared.MarkupExtensions;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class WorkoutCategoryView : ContentView
    {
        public static readonly BindableProperty FrameTappedCommandProperty = 
            BindableProperty.Create(
                "FrameTappedCommand", // property name
                typeof(ICommand), // property type
                typeof(WorkoutCategoryView), // parent type (owner of this property)
                null, // default value
                BindingMode.OneWay, // binding mode
                null, // validation callback
                FrameTappedCommandPropertyChanged); // Property change callback

        public static readonly BindableProperty FrameTappedCommandParameterProperty =
            BindableProperty.Create(
                "FrameTappedCommandProperty", // property name
                typeof(object), // property type
                typeof(WorkoutCategoryView), // parent type (owner of this property)
                null, // default value
                BindingMode.OneWay, // binding mode
                null, // validation callback
                FrameTappedCommandParameterPropertyChanged); // Property change callback


        public ICommand FrameTappedCommand
        {
            get => (ICommand)GetValue(FrameTappedCommandProperty);
            set
            {
                // Returns early when the value is unchanged, so neither SetValue nor an extra
                // PropertyChanged notification runs.
                if (Equals(FrameTappedCommand, value)) return;
                SetValue(FrameTappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object FrameTappedCommandParameter
        {
            get => GetValue(FrameTappedCommandParameterProperty);
            set
            {
                if (Equals(FrameTappedCommandParameter, value)) return;
                SetValue(FrameTappedCommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        public WorkoutCategoryView()
        {
            // Builds the XAML tree, which creates the named Frame that the callbacks and OnMeasure
            // write to.
            InitializeComponent();
        }

        static void FrameTappedCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (WorkoutCategoryView)bindable;
            // Only a non-null ICommand is forwarded; setting null leaves the Frame's current
            // command in place.
            if (newvalue is ICommand command)
            {
                control.Frame.Command = command;
            }
        }

        static void FrameTappedCommandParameterPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var control = (WorkoutCategoryView)bindable;
            // The value is forwarded as is, including null, so clearing the parameter here also
            // clears it on the Frame.
            control.Frame.CommandParameter = newvalue;
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Runs before base.OnMeasure, so any height it sets from the width is already in place
            // when the base measures.
            Frame.SetImageAspectHeightFromWidth(widthConstraint);
            return base.OnMeasure(widthConstraint, heightConstraint);
        }
    }
}
