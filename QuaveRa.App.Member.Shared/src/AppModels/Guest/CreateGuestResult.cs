/*
 * Result of creating a guest: a message id, the guest PIN, an exists flag and any field validation
 * errors.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class CreateGuestResult
    {
        public string MessageId { set; get; }
        public string GuestPin { set; get; }
        public bool Exists { get; set; }
        public IList<ValidationError> ValidationErrors { get; set; }
    }
}
