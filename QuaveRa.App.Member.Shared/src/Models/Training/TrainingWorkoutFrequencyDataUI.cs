/*
 * Holds one workout-frequency option for selection. It can be built empty, or copied from an API
 * TrainingPlanFrequencyData, with IsSelected kept separately for the UI.
 */
using System.ComponentModel;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingWorkoutFrequencyDataUI : INotifyPropertyChanged
    {
        public TrainingWorkoutFrequencyDataUI()
        {
        }

        /// <summary>
        /// A null argument throws a NullReferenceException on the first access. IsSelected is not
        /// copied and stays false.
        /// </summary>
        public TrainingWorkoutFrequencyDataUI(TrainingPlanFrequencyData frequency)
        {
            Id = frequency.Id;
            // A missing frequency becomes 0, so a null value and an explicit zero look the same
            // afterwards.
            Frequency = frequency.Frequency ?? 0;
            Description = frequency.Description;
            ImageUri = frequency.ImageUri;
        }

        public string Id { get; set; }

        public int Frequency { get; set; }

        public string Description { get; set; }

        public string ImageUri { get; set; }

        public bool IsSelected { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
