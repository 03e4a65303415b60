/*
 * Base for the gateway's API exceptions, each carrying the ApiErrorResponse it was built with.
 */
using QuaveRa.Api.Contracts.V2;
using System;

namespace QuaveRa.Api.Gateway.V2.Exceptions
{
    public class ApiExceptionBase : Exception
    {
        public ApiErrorResponse Error { get; }

        public ApiExceptionBase(ApiErrorResponse error)
        {
            Error = error;
        }
    }
}
