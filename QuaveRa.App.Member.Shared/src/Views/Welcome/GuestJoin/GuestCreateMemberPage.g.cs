namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin {
    public partial class GuestCreateMemberPage : global::QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage {
        
        public GuestCreateMemberPage() {
            this.InitializeComponent();
        }
    }
}
