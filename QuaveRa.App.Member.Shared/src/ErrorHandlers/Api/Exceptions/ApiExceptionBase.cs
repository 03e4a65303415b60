/*
 * Common base for the API exceptions; it carries either a legacy message with an optional oops
 * code or a structured ApiErrorResponse.
 */
using System;
using QuaveRa.Api.Contracts.V2;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions
{
    public class ApiExceptionBase : Exception
    {
        public string LegacyOopsCode { get; set; }
        /// <summary>
        /// Also true after the parameterless constructor and when the ApiErrorResponse constructor
        /// receives null.
        /// </summary>
        public bool IsLegacyException => Error == null;
        public ApiErrorResponse Error { get; set; }
        public ApiExceptionBase() : base() { }
        public ApiExceptionBase(string message, string oopsCode = null) : base(message)
        {
            LegacyOopsCode = oopsCode;
        }
        public ApiExceptionBase(ApiErrorResponse error)
        {
            Error = error;
        }
    }
}
