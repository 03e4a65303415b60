using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingWorkoutFrequencyDataUI : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public int Frequency { get; set; }

        public string Description { get; set; }

        public string ImageUri { get; set; }

        /// <summary>
        /// Fody raises PropertyChanged when this changes, so a bound list can restyle the chosen
        /// item.
        /// </summary>
        public bool IsSelected { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
