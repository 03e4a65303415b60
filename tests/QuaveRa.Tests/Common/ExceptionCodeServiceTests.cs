/*
 * Checks the error group codes and error codes that ExceptionCodeService builds, using a hash
 * provider that gives a fixed hash for any non-null input and a clock fixed at 14:05:09 UTC.
 */
using System;
using NodaTime;
using QuaveRa.Common.Contracts;
using QuaveRa.Common.Logging;
using Xunit;

namespace QuaveRa.Tests.Common
{
    public class ExceptionCodeServiceTests
    {
        private sealed class FixedHash : IMD5HashProvider
        {
            public string GetHash(string input, bool forceUpper = true) => input == null ? null : "ABCDEF0123456789";
        }

        private sealed class FixedDate : IDateProvider
        {
            public DateTime UtcNow => new DateTime(2026, 12, 13, 14, 5, 9, DateTimeKind.Utc);
            public LocalDate GetCurrentDate(DateTimeZone zone) => new LocalDate(2026, 12, 13);
            public Instant GetCurrentDateTimeInstant() => Instant.FromDateTimeUtc(UtcNow);
            public DateTime GetCurrentBusinessDay() => UtcNow.Date;
            public DateTime GetCurrentBusinessDateTime() => UtcNow;
            public DateTimeZone GetCurrentDateTimeZone() => DateTimeZone.Utc;
        }

        [Fact]
        public void Error_codes_carry_the_kind_the_stack_hash_and_the_time_of_day()
        {
            var service = new ExceptionCodeService(new FixedHash(), new FixedDate());
            Exception thrown;
            // Throwing gives the exception a stack trace; the new Exception() used below is never
            // thrown, so its StackTrace is null and FixedHash returns null for it.
            try { throw new InvalidOperationException("x"); } catch (Exception e) { thrown = e; }

            var apiGroup = service.GenerateErrorGroupCode(thrown, isApiError: true);
            // API errors start with E, and six hash characters follow: E plus ABCDEF.
            Assert.Equal("EABCDEF", apiGroup);
            // With no stack trace and a non-API error, only the letter P is expected, with nothing
            // after it.
            Assert.Equal("P", service.GenerateErrorGroupCode(new Exception(), isApiError: false));
            // The error code appends the fixed clock's time as hours, minutes and seconds:
            // 14:05:09 gives 140509.
            Assert.Equal("EABCDEF-140509", service.GenerateErrorCode(apiGroup));
        }
    }
}
