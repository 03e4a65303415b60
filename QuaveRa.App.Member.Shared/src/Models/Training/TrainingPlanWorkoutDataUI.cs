/*
 * Summarises one workout for display: identifier, average kilocalories, duration counted in
 * seconds, total exercise count and its ordered phases list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanWorkoutDataUI : INotifyPropertyChanged
    {
        public int AverageKiloCalories { get; set; }

        public int DurationInSeconds { get; set; }

        public string Id { get; set; }

        public List<TrainingPlanPhaseDataUI> Phases { get; set; }

        public int TotalExercises { get; set; }

        #region INotifyPropertyChanged
        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
