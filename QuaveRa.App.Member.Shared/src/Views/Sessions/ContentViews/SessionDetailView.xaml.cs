/*
 * A Xamarin.Forms view whose two-way bindable IsBlurred flag dims ContentContainer to 0.1 opacity
 * when true and restores full opacity when false.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.ContentViews
{
	[DesignTimeVisible(true)]
	public partial class SessionDetailView : ContentView
	{
		public static readonly BindableProperty IsBlurredProperty = BindableProperty.Create("IsBlurred",
			typeof(bool), typeof(SessionDetailView), false, BindingMode.TwoWay, propertyChanged: IsBlurredPropertyChanged);

		public bool IsBlurred
		{
			get => (bool) GetValue(IsBlurredProperty);
			set
			{
				// Returning on an equal value skips a redundant SetValue and a duplicate change
				// notification.
				if (IsBlurred == value)
					return;

				SetValue(IsBlurredProperty, value);
				OnPropertyChanged(nameof(IsBlurred));
			}
		}

		public SessionDetailView()
		{
			InitializeComponent();
		}

		private static void IsBlurredPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			if (!(bindable is SessionDetailView component))
				return;

			if (!(newvalue is bool val))
				return;

			// Opacity is set here rather than in the setter, so bindings that bypass the CLR
			// setter still take effect.
			component.ContentContainer.Opacity = val ? 0.1 : 1;
		}
	}
}
