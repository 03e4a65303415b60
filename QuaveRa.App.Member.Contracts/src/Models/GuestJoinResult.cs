/*
 * Reports a guest join attempt: whether it succeeded, whether the member already exists, any field
 * validation errors from the API, and a PIN.
 */
using QuaveRa.Api.Contracts;
using FieldValidationError = QuaveRa.Api.Contracts.V2.FieldValidationErrorResponse;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Contracts.Models
{
    public class GuestJoinResult
    {
        public bool Success { get; set; }

        public bool Exists { get; set; }

        public List<FieldValidationError> Errors { get; set; }

        public string Pin { get; set; }
    }
}
