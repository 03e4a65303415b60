/*
 * Xamarin.Forms view that exposes two bindable command properties and forwards each assigned
 * command to a link control from its XAML, NavigateLink or SaveLink. A binding or setter change
 * runs a static callback that copies the new command onto the matching link, so the links stay in
 * step with the bound view model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites.ContentViews
{
	[DesignTimeVisible(true)]
	public partial class RecentFilterItemContentView : ContentView
	{
		/// <summary>
		/// The default is null, so the callback first runs when a non-null command is set or bound.
		/// </summary>
		public static readonly BindableProperty NavigateCommandProperty =
            BindableProperty.Create(nameof(NavigateCommand), typeof(ICommand), typeof(RecentFilterItemContentView), null, BindingMode.OneWay, null, NavigateCommandPropertyChanged);
		public ICommand NavigateCommand
		{
			get => (ICommand)GetValue(NavigateCommandProperty);
			set
			{
				// Returning early on an equal value skips a redundant store and an extra change
				// notification.
				if (object.Equals(NavigateCommand, value)) return;
				SetValue(NavigateCommandProperty, value);
				OnPropertyChanged(nameof(NavigateCommand));
			}
		}

		public static readonly BindableProperty SaveCommandProperty =
			BindableProperty.Create(nameof(SaveCommand), typeof(ICommand), typeof(RecentFilterItemContentView), null, BindingMode.OneWay, null, SaveCommandPropertyChanged);
		public ICommand SaveCommand
		{
			get => (ICommand)GetValue(SaveCommandProperty);
			set
			{
				if (object.Equals(SaveCommand, value)) return;
				SetValue(SaveCommandProperty, value);
				OnPropertyChanged(nameof(SaveCommand));
			}
		}
		public RecentFilterItemContentView()
		{
			// This builds the XAML tree that creates NavigateLink and SaveLink, which both
			// callbacks write to.
			InitializeComponent();
		}

		private static void NavigateCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			// A null new value fails this check, so the link keeps its previous command instead of
			// being cleared.
			if (newvalue is ICommand command &&
				bindable is RecentFilterItemContentView contentView)
				contentView.NavigateLink.Command = command;
		}
		private static void SaveCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			// This matches the navigate callback, but targets SaveLink.
			if (newvalue is ICommand command &&
				bindable is RecentFilterItemContentView contentView)
				contentView.SaveLink.Command = command;
		}
	}
}
