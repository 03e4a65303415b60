// Stands in for Sharpnado's Shadows: a view that shows its one child; the shadows around it are a device renderer's.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.Shades")]

namespace Sharpnado.Shades
{
    public class Shadows : ContentView
    {
    }
}
