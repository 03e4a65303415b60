namespace QuaveRa.App.Member.Shared.Clients.Contracts
{
    /// <summary>
    /// URL client that serves the URLs held in the app's local configuration instead of the URL
    /// discovery service.
    /// </summary>
    public interface ILocalUrlClient : IUrlClient
    {
    }
}
