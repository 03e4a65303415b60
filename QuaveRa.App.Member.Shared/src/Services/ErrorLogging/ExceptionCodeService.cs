/*
 * Builds short codes that identify an error. GenerateErrorGroupCode makes a letter prefix plus a
 * stack-trace hash, and GenerateErrorCode appends the current UTC time to such a group code, so
 * callers feed the first result into the second.
 */
using System;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Providers.Dates;
using IMD5HashProvider = QuaveRa.Common.Contracts.IMD5HashProvider;

namespace QuaveRa.App.Member.Shared.Services.ErrorLogging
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

        public string GenerateErrorGroupCode(
            Exception exception,
            bool isApiError
        )
        {
            var errorGroup = isApiError ? "E" : "P";

            // Keeps the first six characters of the hash; if GetHash returns null, the code is
            // just the bare letter, e.g. "P".
            var errorGroupHash = _md5HashProvider.GetHash(exception?.StackTrace, true)?.Substring(0, 6);
            var errorGroupCode = $"{errorGroup}{errorGroupHash}";

            return errorGroupCode;
        }

        public string GenerateErrorCode(string errorCodeGroup)
        {
            // For example, group "Ea1b2c3" at 14:05:09 UTC gives "Ea1b2c3-140509", since HH is the
            // 24-hour clock.
            var errorCode = $"{errorCodeGroup}-{_dateProvider.UtcNow:HHmmss}";

            return errorCode;
        }
    }
}
