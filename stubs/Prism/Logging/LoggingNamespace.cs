// Stand-in for Prism's logging namespace (Prism.Logging): four files import it and use nothing from it.
namespace Prism.Logging
{
    /// <summary>Only keeps the namespace; the app logs through its own services.</summary>
    public static class LoggingNamespace
    {
    }
}
