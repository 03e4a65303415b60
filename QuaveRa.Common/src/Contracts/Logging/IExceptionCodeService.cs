/*
 * Makes a group code from an exception, then takes that group code to make an error code.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System;

    public interface IExceptionCodeService
    {
        string GenerateErrorGroupCode(Exception exception, bool isApiError);
        
        string GenerateErrorCode(string errorCodeGroup);
    }
}
