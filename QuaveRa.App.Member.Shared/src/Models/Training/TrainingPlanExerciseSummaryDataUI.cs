using System.Collections.Generic;
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// An exercise of a workout phase as the workout page lists it (mapped from
    /// TrainingPlanExerciseSummaryData) with the member's progress flags.
    /// </summary>
    public class TrainingPlanExerciseSummaryDataUI : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public int Position { get; set; }

        public string Name { get; set; }

        public int DurationInSeconds { get; set; }

        public string SmallGifUrl { get; set; }

        public string LargeGifUrl { get; set; }

        public bool IsInterval { get; set; }

        public bool IsTimedExercise { get; set; }

        public string EquipmentName { get; set; }

        public List<TrainingPlanSetDataUI> Sets { get; set; }

        public bool IsNextUp { get; set; }

        public bool IsActive { get; set; }

        public bool IsComplete { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
