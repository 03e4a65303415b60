using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Questionnaire;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.Api.Gateway.V2.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    ///     Integration clients which deals with cached operations against onboarding questionnaires.
    /// </summary>
    public sealed class CachedQuestionnaireClient : BaseCachedClient , ICachedQuestionnaireClient
    {
        #region Private Members

        private readonly IQuestionnaireV2Client _questionnaireV2Client;

        private readonly ITrackingAssistant _trackingAssistant;

        #endregion

        #region Protected Properties

        /// <summary>
        /// Passed to the tracking assistant in the constructor, so tracked calls from this client
        /// are reported under this name.
        /// </summary>
        protected override string ApiName => "CAPI";

        #endregion

        #region Constructors

        /// <summary>
        ///     Class constructor.
        /// </summary>
        /// <param name="questionnaireV2Client">The gateway sdk client for interacting with questionnaires.</param>
        /// <param name="trackingAssistant">The assistant used to track api calls.</param>
        /// <param name="offlineCacheAssistant">
        ///     The offline cache assistant.
        /// </param>
        /// <param name="mapper">The AutoMapper.</param>
        public CachedQuestionnaireClient(IQuestionnaireV2Client questionnaireV2Client, ITrackingAssistant trackingAssistant, IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper) :
            base(offlineCacheAssistant, mapper)
        {
            _questionnaireV2Client = questionnaireV2Client;
            _trackingAssistant = trackingAssistant;
            // Tags later tracked calls with this client's API name on the injected assistant.
            _trackingAssistant.ApiName = ApiName;
        }

        #endregion

        #region ICachedQuestionnaireClient Members

        /// <summary>
        ///     Gets the questionnaire answers, which answered previously.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<QuestionnaireAnswers> GetQuestionnaireAnswersAsync(CancellationToken? cancellationToken = null)
        {
            // Goes through the server helper, so a member with no saved answers gets an empty
            // answer set cached instead of an error.
            return GetMappedDataFromCache<QuestionnaireAnswersData, QuestionnaireAnswers>(nameof(GetQuestionnaireAnswersAsync),
                                                                                          WellKnownCacheProfiles.Questionnaire.GetQuestionnaireAnswers,
                                                                                        async () => await GetQuestionnaireAnswersFromServerAsync(cancellationToken));
        }

        /// <summary>
        ///     Updates the existing questionnaire answers.
        /// </summary>
        /// <param name="answers">The updated answers.</param>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task SubmitQuestionnaireAnswersAsync(QuestionnaireAnswers answers, CancellationToken? cancellationToken = null)
        {
            // Maps before tracking starts, so a mapping failure throws from this method directly
            // and is never recorded as an API call.
            var upload = MapData<QuestionnaireAnswers, QuestionnaireAnswersData>(answers);

            // Nothing cached is cleared after submitting, so GetQuestionnaireAnswersAsync can
            // return the earlier answers until its cache entry expires.
            return _trackingAssistant.Track(async () => await _questionnaireV2Client.SubmitMemberOnboardingQuestionnaireAnswersAsync(upload, cancellationToken ?? CancellationToken.None),
                                          nameof(SubmitQuestionnaireAnswersAsync),
                                          false);
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Turns a not-found reply into an empty answer set so that first-time members do not see a
        /// failure.
        /// </summary>
        private async Task<QuestionnaireAnswersData> GetQuestionnaireAnswersFromServerAsync(CancellationToken? cancellationToken = null)
        {
            try
            {
                return await _questionnaireV2Client.GetQuestionnaireAnswersAsync(cancellationToken ?? CancellationToken.None);
            }
            catch (NotFoundException)
            {
                // An empty, non-null list, so callers can enumerate the answers without a null
                // check.
                return new QuestionnaireAnswersData
                {
                    Answers = new List<AnswerData>(0)
                };
            }
        }

        #endregion
    }
}
