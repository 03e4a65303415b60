/*
 * A Xamarin.Forms content view whose layout comes entirely from its paired XAML, loaded when
 * constructed.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using QuaveRa.App.Common.Controls;

namespace QuaveRa.App.Member.Shared.Views.Sessions.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class TitleAndSubtitleView : ContentView
	{
		public TitleAndSubtitleView ()
		{
			// Builds the XAML-defined children; any named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
