/*
 * Turns onboarding questionnaire answers into string identifiers. A confidence and experience pair
 * selects a fitness level from a fixed 3x3 table, and a goal number selects a training id from a
 * four-entry array, which can also be looked up in reverse. Out-of-range answers fall back to "4"
 * for the fitness level and to null for the training id.
 */
using System;

namespace QuaveRa.App.Member.Shared.Services.Onboarding
{
    public class OnboardingQuestionnaireMappingService : IOnboardingQuestionnaireMappingService
    {
        private const int MinConfidence = 1;
        private const int MaxConfidence = 3;

        private const int MinExperience = 1;
        private const int MaxExperience = 3;

        private const int MinGoal = 1;
        private const int MaxGoal = 4;

        /// <summary>
        /// Rows are indexed by confidence minus one and columns by experience minus one; confidence
        /// 2 with experience 3 reads row 1, column 2, giving "4".
        /// </summary>
        private static readonly string[,] ExperienceLevelMapping =
        {
            {                "3",                   "2",                 "1",                     },
            {                "2",                   "1",                 "4",                     },
            {                "1",                   "4",                 "4",                     },
        };

        private static readonly string[] TrainingGoalMapping =
        {
            "2",
            "5",
            "6",
            "3",
        };

        public string GetFitnessLevelMapping(int confidence, int experience)
        {
            if (confidence < MinConfidence || confidence > MaxConfidence || experience < MinExperience || experience > MaxExperience)
            {
                return "4";
            }

            // The bounds check above keeps both indexes within 0..2.
            return ExperienceLevelMapping[confidence - 1, experience - 1];
        }

        public string MapGoalToTrainingId(int goal)
        {
            if (goal < MinGoal || goal > MaxGoal)
            {
                return null;
            }

            return TrainingGoalMapping[goal - 1];
        }

        public int MapTrainingIdToGoal(string trainingId)
        {
            // Array.IndexOf returns -1 for an unknown or null id, so this yields 0 rather than a
            // valid goal; "6" sits at index 2 and maps back to goal 3.
            return Array.IndexOf(TrainingGoalMapping, trainingId) + 1;
        }
    }
}
