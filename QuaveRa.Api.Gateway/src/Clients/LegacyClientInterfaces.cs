namespace QuaveRa.Api.Gateway.Clients
{
    // Customer API v1 clients that the gateway registers; the app calls none of their methods.

    public interface IClassesClient
    {
    }

    public interface IGymsClient
    {
    }

    public interface IGuestClient
    {
    }
}
