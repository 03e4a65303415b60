/*
 * Data holder for a guest join outcome: success and exists flags, field validation errors and a
 * pin.
 */
using System.Collections.Generic;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Models.Guest
{
    public class GuestJoinResult
    {
        public bool Success { get; set; }
        public bool Exists { get; set; }
        public List<FieldValidationErrorResponse> Errors { get; set; }
        public string Pin { get; set; }
    }
}
