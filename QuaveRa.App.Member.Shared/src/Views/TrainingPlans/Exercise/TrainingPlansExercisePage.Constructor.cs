/*
 * Creates the page and builds its layout from its XAML markup through the generated
 * InitializeComponent method.
 */
#region Usings

#region Xamarin

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

#region Dependencies

using FFImageLoading.Forms;

using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Effects;
using QuaveRa.App.Member.Shared.Converters;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews;

using Syncfusion.XForms.ProgressBar;

#endregion

#endregion

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise
{
	public partial class TrainingPlansExercisePage : PgContentPage
	{
		public TrainingPlansExercisePage()
		{
			// Must run before any named element of the page is used, because fields for XAML
			// elements stay null until this call loads them.
			this.InitializeComponent();
		}
	}
}
