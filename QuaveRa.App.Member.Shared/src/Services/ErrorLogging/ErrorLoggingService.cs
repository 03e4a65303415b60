/*
 * Forwards error reports to the tracking service. ReportError passes the exception and its
 * property dictionary straight to TrackError, adds nothing, and keeps no state beyond that
 * injected dependency.
 */
using System;
using System.Collections.Generic;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Services.ErrorLogging
{
    public class ErrorLoggingService : IErrorLoggingService
    {
        private readonly ITrackingAppCenterService _trackingAppCenterService;

        public ErrorLoggingService(
            ITrackingAppCenterService trackingAppCenterService
            )
        {
            _trackingAppCenterService = trackingAppCenterService;
        }

        public void ReportError(Exception ex, Dictionary<string, string> properties)
        {
            _trackingAppCenterService.TrackError(ex, properties);
        }
    }
}
