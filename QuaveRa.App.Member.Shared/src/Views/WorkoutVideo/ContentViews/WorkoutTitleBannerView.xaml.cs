/*
 * Partial view class whose constructor only loads the layout declared in its XAML.
 */
using QuaveRa.App.Common.Controls;

namespace QuaveRa.App.Member.Shared.Views.WorkoutVideo.ContentViews {
    public partial class WorkoutTitleBannerView {
        public WorkoutTitleBannerView() {
            InitializeComponent();
        }
    }
}
