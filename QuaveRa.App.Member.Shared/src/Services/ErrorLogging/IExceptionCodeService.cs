/*
 * Builds error codes in two steps: a group code from an exception and whether it was an API error,
 * then a code within that group string.
 */
using System;

namespace QuaveRa.App.Member.Shared.Services.ErrorLogging
{

    public interface IExceptionCodeService
    {
        string GenerateErrorGroupCode(Exception exception, bool isApiError);

        string GenerateErrorCode(string errorCodeGroup);
    }

}
