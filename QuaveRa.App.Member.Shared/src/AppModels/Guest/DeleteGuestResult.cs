/*
 * Result of deleting a guest, holding only the returned message id.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class DeleteGuestResult
    {
        public string MessageId { get; set; }
    }
}
