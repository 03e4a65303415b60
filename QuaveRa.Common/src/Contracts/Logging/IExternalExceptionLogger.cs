/*
 * Passes an exception with tags and custom key-value data to an outside logger.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System;
    using System.Collections.Generic;

    public interface IExternalExceptionLogger
    {
        void Log(Exception error, string[] tags, IDictionary<string, string> customdata);
    }
}
