/*
 * Contract reporting an exception together with string key-value properties.
 */
using System;
using System.Collections.Generic;

namespace QuaveRa.App.Common.Services
{
    public interface IErrorLoggingService
    {
        void ReportError(Exception ex, Dictionary<string, string> properties);
    }
}
