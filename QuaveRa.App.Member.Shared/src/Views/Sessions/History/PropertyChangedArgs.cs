namespace QuaveRa.App.Member.Shared.Views.Sessions.History
{
    /// <summary>
    /// Names of the bindable properties of SessionsHistoryPageViewModel, raised in their setters.
    /// </summary>
    internal static class PropertyChangedArgs
    {
        public const string PageTitle = nameof(SessionsHistoryPageViewModel.PageTitle);
        public const string Sessions = nameof(SessionsHistoryPageViewModel.Sessions);
        public const string InfoCommand = nameof(SessionsHistoryPageViewModel.InfoCommand);
    }
}
