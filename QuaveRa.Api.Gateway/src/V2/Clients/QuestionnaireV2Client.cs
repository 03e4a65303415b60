/*
 * Reads and submits the member's onboarding questionnaire answers through the v2 customer API,
 * both on the route api/v2/questionnaire/answers. A GET returns the stored answers as
 * QuestionnaireAnswersData, and a POST sends a QuestionnaireAnswersData and gets back a
 * SubmitQuestionnaireAnswersActionResult. Both go through SendAsync, so V2ClientBase's request
 * preprocessor and response processor apply to each call.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// The member's onboarding questionnaire answers.
    /// </summary>
    public class QuestionnaireV2Client : V2ClientBase, IQuestionnaireV2Client
    {
        public QuestionnaireV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        /// <summary>
        /// The overloads without a token pass CancellationToken.None, so those calls cannot be
        /// cancelled.
        /// </summary>
        public Task<QuestionnaireAnswersData> GetQuestionnaireAnswersAsync()
            => GetQuestionnaireAnswersAsync(CancellationToken.None);

        /// <summary>
        /// The third argument is null here, where the POST passes the model.
        /// </summary>
        public Task<QuestionnaireAnswersData> GetQuestionnaireAnswersAsync(CancellationToken cancellationToken)
            => SendAsync<QuestionnaireAnswersData>(HttpMethod.Get, "api/v2/questionnaire/answers", null, cancellationToken);

        public Task<SubmitQuestionnaireAnswersActionResult> SubmitMemberOnboardingQuestionnaireAnswersAsync(QuestionnaireAnswersData model)
            => SubmitMemberOnboardingQuestionnaireAnswersAsync(model, CancellationToken.None);

        public Task<SubmitQuestionnaireAnswersActionResult> SubmitMemberOnboardingQuestionnaireAnswersAsync(QuestionnaireAnswersData model, CancellationToken cancellationToken)
            => SendAsync<SubmitQuestionnaireAnswersActionResult>(HttpMethod.Post, "api/v2/questionnaire/answers", model, cancellationToken);
    }
}
