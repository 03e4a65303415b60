/*
 * Presents a labelled switch for a filter list, exposing Command, Text and IsToggled as two-way
 * bindable properties. The inner content binds to the view itself, and each command assigned to
 * Command is handed to every SwitchToggleCommandBehavior attached to the switch.
 */
using System;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FilterSwitchView : ContentView
	{
		public FilterSwitchView()
		{
			InitializeComponent();

			// Only the inner content binds to this view, so its XAML can read Command, Text and
			// IsToggled. The view's own BindingContext stays inherited, so a page's bindings on
			// these properties still resolve against that page's view model.
			Content.BindingContext = this;
		}

		#region PUBLIC PROPERTIES
		
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(
			propertyName: "Command",
			returnType: typeof(ICommand),
			declaringType: typeof(FilterSwitchView),
			defaultValue: default(ICommand),
			defaultBindingMode: BindingMode.TwoWay,
			propertyChanged: CommandPropertyChanged);

		public ICommand Command
		{
			get => (ICommand)GetValue(CommandProperty);
			set
			{
				if (Equals(Command, value)) return;
				SetValue(CommandProperty, value);
				OnPropertyChanged();
			}
		}
		
		static void CommandPropertyChanged(
			BindableObject bindable,
			object oldvalue,
			object newvalue)
		{
			// A null or non-command value returns early, so the behaviors keep their previous
			// command.
			if (!(newvalue is ICommand command)) return;
			
			var filterSwitchView = (FilterSwitchView)bindable;
			
			foreach (var behavior in filterSwitchView.SwitchToggle.Behaviors)
			{
				if (behavior is SwitchToggleCommandBehavior) 
					((SwitchToggleCommandBehavior) behavior).Command = command;
			}
		}
		
		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			propertyName: "Text",
			returnType: typeof(string),
			declaringType: typeof(FilterMenuView),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);
		
		public string Text
		{
			get => (string)GetValue(TextProperty);
			set
			{
				// Ordinal comparison counts a change in letter case as a new value, and two nulls
				// count as equal.
				if (string.Equals(Text, value, StringComparison.Ordinal)) return;
				SetValue(TextProperty, value);
				OnPropertyChanged();
			}
		}
		
		public static readonly BindableProperty IsToggledProperty = BindableProperty.Create(
			propertyName: "IsToggled",
			returnType: typeof(bool),
			declaringType: typeof(FilterSwitchView),
			defaultValue: null,
			defaultBindingMode: BindingMode.TwoWay
		);
		
		public bool IsToggled
		{
			get => (bool)GetValue(IsToggledProperty);
			set
			{
				if (IsToggled == value) return;
				SetValue(IsToggledProperty, value);
				OnPropertyChanged();
			}
		}
		
		#endregion
	}
}
