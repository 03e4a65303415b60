/*
 * Links a question id to an optional selected option number.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Questionnaire
{
    public sealed class Answer
    {
        public int QuestionId { get; set; }

        public int? SelectedOption { get; set; }
    }
}
