/*
 * Reads questionnaire answers and submits a QuestionnaireAnswers object; submitting returns no
 * result, and both calls take an optional cancellation token.
 */
using QuaveRa.App.Member.Shared.AppModels.Questionnaire;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedQuestionnaireClient
    {
        Task<QuestionnaireAnswers> GetQuestionnaireAnswersAsync(
            CancellationToken? cancellationToken = default);

        Task SubmitQuestionnaireAnswersAsync(
            QuestionnaireAnswers answers,
            CancellationToken? cancellationToken = default);
    }
}
