/*
 * A static holder for the Prism container, read by code that resolves services outside constructor
 * injection.
 */
using Prism.Ioc;

namespace QuaveRa.App.Common.Ioc
{
    public static class ContainerProvider
    {
        public static IContainerProvider Container { get; set; }
    }
}
