/*
 * Popup rule that asks for app store feedback once the dashboard has been visited at least twice.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Feedback;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public class AppStoreFeedbackPopupRequestRule : IPopupRequestRule
    {
        private readonly ISessionCache _sessionCache;
        private readonly IAppStoreFeedbackService _appStoreFeedbackService;

        public int Priority => WellKnownPopupPriorities.AppStoreFeedback;

        public AppStoreFeedbackPopupRequestRule(ISessionCache sessionCache, IAppStoreFeedbackService appStoreFeedbackService)
        {
            _sessionCache = sessionCache;
            _appStoreFeedbackService = appStoreFeedbackService;
        }

        public Task<IPopupRequest> Run()
        {
            // A VisitCount of 1 yields null, meaning this rule requests no popup. A count of 2 or
            // more wraps ShowAppStoreFeedback as a delegate, which is not invoked here.
            return _sessionCache.Dashboard.VisitCount >= 2
                ? Task.FromResult<IPopupRequest>(new ExecuteTaskPopupRequest(_appStoreFeedbackService.ShowAppStoreFeedback))
                : Task.FromResult((IPopupRequest) null);
        }
    }
}
