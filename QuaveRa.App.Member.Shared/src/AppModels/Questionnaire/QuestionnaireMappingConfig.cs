/*
 * Maps questionnaire answers and single answers in both directions between API contracts and app
 * models; each nested Answer list uses the item maps.
 */
using AutoMapper.Configuration;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.AppModels.Questionnaire
{
    public class QuestionnaireMappingConfig : MapperConfigurationExpression
    {
        public QuestionnaireMappingConfig()
        {
            CreateMap<QuestionnaireAnswersData, QuestionnaireAnswers>();
            CreateMap<QuestionnaireAnswers, QuestionnaireAnswersData>();
            CreateMap<AnswerData, Answer>();
            CreateMap<Answer, AnswerData>();
        }
    }
}
