/*
 * Picks the popup to show by running the popup rules in ascending Priority order. It returns the
 * first non-null request, or null when no rule produces one.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public class PopupRequestFactory : IPopupRequestFactory
    {
        private readonly IPopupRequestRule[] _popupRequestRules;
        private readonly IErrorHandlerFactory _errorHandlerFactory;

        public PopupRequestFactory(IPopupRequestRule[] popupRequestRules, IErrorHandlerFactory errorHandlerFactory)
        {
            _popupRequestRules = popupRequestRules;
            _errorHandlerFactory = errorHandlerFactory;
        }

        public async Task<IPopupRequest> GetPopupRequest()
        {
            // A null rule array yields no popup rather than an exception.
            if (_popupRequestRules == null)
            {
                return null;
            }
            
            // run through each rule, return null if none of them match
            foreach (var rule in _popupRequestRules.OrderBy(o => o.Priority))
            {
                try
                {
                    var request = await rule.Run();

                    if (request != null)
                    {
                        return request;
                    }
                }
                catch (System.Exception e)
                {
                    // A rule that throws is reported to the error handler and skipped, so later
                    // rules still get a chance to produce a request.
                    await _errorHandlerFactory.HandleExceptionAsync(e);
                }
            }

            return null;
        }
    }
}
