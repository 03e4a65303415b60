/*
 * Payload of QrCodeFabEvent; each of its flags may be left null.
 */
namespace QuaveRa.App.Member.Shared.Events
{
    public class QrCodeFabEventArgs
    {
        public bool? IsEnabled { get; set; }

        public bool? IsExpanded { get; set; }

        public bool? IsVisible { get; set; }
    }
}
