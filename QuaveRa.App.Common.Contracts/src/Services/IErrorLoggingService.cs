/*
 * Reports an exception together with a string-to-string dictionary of extra properties.
 */
using System;
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IErrorLoggingService
	{
		void ReportError(Exception ex, Dictionary<string, string> properties);
	}
}
