namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// Page names and navigation parameter keys shared by the bookings pages; the keys are the
    /// ones the receiving pages read.
    /// </summary>
    public static class ApplicationWideConstants
    {
        public const string ActivityDetailsPage = "ActivityDetailsPage";
        public const string NoDataPage = "NoDataPage";

        public const string SelectedActivity = "SelectedActivity";
        public const string SelectedActivityIsStale = "SelectedActivityIsStale";
        public const string LinkedActivity = "LinkedActivity";
        public const string HomeWorkoutData = "HomeWorkoutData";
        public const string ToastMessage = "ToastMessage";

        /// <summary>
        /// utm_content of web pages opened from the bookings pages.
        /// </summary>
        public const string Bookings = "Bookings";
    }
}
