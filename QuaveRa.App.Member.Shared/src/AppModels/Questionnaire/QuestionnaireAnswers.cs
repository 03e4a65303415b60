/*
 * Holds the answers given for one questionnaire, identified by its id.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.Questionnaire
{
    public sealed class QuestionnaireAnswers
    {
        public int QuestionnaireId { get; set; }

        public IList<Answer> Answers { get; set; }
    }
}
