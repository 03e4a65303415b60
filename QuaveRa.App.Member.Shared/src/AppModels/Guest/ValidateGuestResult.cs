/*
 * Result of validating a guest: a message id, an exists flag and any field validation errors.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.Guest
{
    public class ValidateGuestResult
    {
        public string MessageId { get; set; }
        public bool Exists { get; set; }
        public IList<ValidationError> ValidationErrors { get; set; }
    }
}
