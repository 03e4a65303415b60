using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Snackbars.ContentViews;

using Rg.Plugins.Popup.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Snackbars
{
	public partial class SnackbarPage : PgPopupPage
	{
		/// <summary>
		/// Creates the page from the xaml, which sets a 300ms move animation in and out from the
		/// top.
		/// </summary>
		public SnackbarPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Duration of the popup move animation. In the xaml the animation duration is set at 300ms.
		/// Since it is allowed to override the duration, it is a BindableProperty, thus why it is here in code behind.
		/// </summary>
		public uint AnimationDuration
		{
			get => (uint) GetValue(AnimationDurationProperty);
			set
			{
				// Setting an equal value is skipped so no redundant change notification is raised.
				if (AnimationDuration == value)
					return;

				SetValue(AnimationDurationProperty, value);
				OnPropertyChanged(nameof(AnimationDuration));
			}
		}

		/// <summary>
		/// The default for uint is 0, so this starts at zero regardless of the 300ms set in the
		/// xaml.
		/// </summary>
		public static readonly BindableProperty AnimationDurationProperty = BindableProperty.Create(nameof(AnimationDuration), typeof(uint), typeof(SnackbarPage), default);
	}
}
