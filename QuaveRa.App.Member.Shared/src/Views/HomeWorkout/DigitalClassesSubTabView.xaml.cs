/*
 * A Xamarin.Forms content view whose layout comes from its paired XAML markup.
 */
namespace QuaveRa.App.Member.Shared.Views.HomeWorkout {
    
    
    public partial class DigitalClassesSubTabView : global::Xamarin.Forms.ContentView {
        
        public DigitalClassesSubTabView() {
            // Builds the XAML-defined element tree; named elements are null until this runs.
            this.InitializeComponent();
        }
    }
}
