/*
 * Page code-behind that opens a dialog date picker for a guest's date of birth, limits the choice
 * to the last hundred years, and puts back the earlier date when the dialog is cancelled.
 */
namespace QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin
{
    using System;
    using Syncfusion.XForms.Pickers;
    using Brand.Views.Welcome.GuestJoin;
    using Syncfusion.SfPicker.XForms;
    using Xamarin.Forms.Xaml;
    using ContentViews;
    
    public partial class GuestPersonalDetailsPage : PgContentPage
    {
        public GuestPersonalDetailsPage()
        {
            this.InitializeComponent();

            // The bounds are fixed once, when the page is built.
            this.DatePickerDialog.MaximumDate = DateTime.Now;
            this.DatePickerDialog.MinimumDate = DateTime.Now.AddYears(-100);
            
            // This static property is set for the whole process, not just this page.
            PickerResourceManager.Manager = GuestPersonalDetailsPageText.ResourceManager;
        }

        void DateOfBirth_Clicked(object sender, EventArgs e)
        {
            this.DatePickerDialog.IsOpen = true;
        }

        void DatePickerDialog_CancelButtonClicked(object sender, DateChangedEventArgs e)
        {
            // If OldValue is null or not a DateTime, the date stays as it is.
            if (e.OldValue is DateTime oldValue)
            {
                this.DatePickerDialog.Date = oldValue;
            }
        }
    }
}
