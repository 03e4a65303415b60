/*
 * Exposes one Xamarin.Forms Element through a read-only property.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Common.Accessors
{
    public interface IElementAccessor
    {
        Element ElementAccess { get; }
    }
}
