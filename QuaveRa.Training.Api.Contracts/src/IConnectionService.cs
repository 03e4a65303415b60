namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    /// Utility to determine if access to the internet is available
    /// </summary>
    public interface IConnectionService
    {
        /// <summary>
        /// Does the app have access to the internet
        /// </summary>
        bool InternetAccessAvailable();
    }
}
