/*
 * Builds error codes for exceptions. A group code joins a type letter with the first six
 * characters of the stack trace's hash, so identical stack traces share a group. A per-occurrence
 * code adds the current UTC time to that group code.
 */
using System;
using QuaveRa.Common.Contracts;
using QuaveRa.Common.Contracts.Logging;

namespace QuaveRa.Common.Logging
{
    public class ExceptionCodeService : IExceptionCodeService
    {
        private readonly IMD5HashProvider _md5HashProvider;
        private readonly IDateProvider _dateProvider;

        public ExceptionCodeService(IMD5HashProvider md5HashProvider, IDateProvider dateProvider)
        {
            _md5HashProvider = md5HashProvider;
            _dateProvider = dateProvider;
        }

        public string GenerateErrorGroupCode(Exception exception, bool isApiError)
        {
            var errorType = isApiError ? "E" : "P";
            // A null hash result leaves only the type letter as the group code.
            var stackTraceCode = _md5HashProvider.GetHash(exception?.StackTrace, true)?.Substring(0, 6);

            return errorType + stackTraceCode;
        }

        public string GenerateErrorCode(string errorCodeGroup)
        {
            // For example, group "G" at 14:05:09 UTC yields "G-140509".
            return $"{errorCodeGroup}-{_dateProvider.UtcNow:HHmmss}";
        }
    }
}
