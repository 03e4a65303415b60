/*
 * Declares generic resolution of a T, either by name or without one.
 */
namespace QuaveRa.App.Member.Shared.Providers
{
    public interface INamedInterfaceProvider
    {
        T Resolve<T>(string name);

        T Resolve<T>();
    }
}
