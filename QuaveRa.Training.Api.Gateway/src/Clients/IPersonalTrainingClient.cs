namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// The personal training client that the gateway registers; the app calls none of its methods.
    /// </summary>
    public interface IPersonalTrainingClient
    {
    }
}
