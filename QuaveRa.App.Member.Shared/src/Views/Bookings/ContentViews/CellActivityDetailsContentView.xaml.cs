/*
 * Shows a scheduled activity inside a cell: setting Details hands the activity to the
 * DetailsContainer element as its binding context, and setting Unavailable turns that container's
 * enabled state off or on. Both change callbacks act on the same container.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
	[DesignTimeVisible(true)]
	public partial class CellActivityDetailsContentView : ContentView
	{
		/// <summary>
		/// Binds two-way by default, and DetailsPropertyChanged runs on each change of the stored
		/// value.
		/// </summary>
		public static readonly BindableProperty DetailsProperty = BindableProperty.Create(nameof(Details), typeof(MemberScheduledActivity), typeof(CellActivityDetailsContentView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: DetailsPropertyChanged);

		public MemberScheduledActivity Details
		{
			get => (MemberScheduledActivity)GetValue(DetailsProperty);
			set
			{
				// An equal value returns early, so no store and no extra change notification
				// happen.
				if (Equals(Details, value))
				{
					return;
				}

				SetValue(DetailsProperty, value);
				OnPropertyChanged(nameof(Details));
			}
		}

		public static readonly BindableProperty UnavailableProperty = BindableProperty.Create(nameof(Unavailable), typeof(bool), typeof(CellActivityDetailsContentView), defaultBindingMode: BindingMode.TwoWay, propertyChanged: UnavailablePropertyChanged);

		public bool Unavailable
		{
			get => (bool)GetValue(UnavailableProperty);
			set
			{
				if (Unavailable == value)
				{
					return;
				}

				SetValue(UnavailableProperty, value);
				OnPropertyChanged(nameof(Unavailable));
			}
		}

		static void DetailsPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			if (bindable is CellActivityDetailsContentView instance)
			{
				// The container's child bindings now resolve against the new activity.
				instance.DetailsContainer.BindingContext = newvalue;
			}
		}

		static void UnavailablePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			if (newvalue is bool boolValue && bindable is CellActivityDetailsContentView instance)
			{
				// The flag is inverted, so Unavailable true disables the container and false
				// enables it.
				instance.DetailsContainer.IsEnabled = !boolValue;
			}
		}

		public CellActivityDetailsContentView()
		{
			InitializeComponent();
		}
	}
}
