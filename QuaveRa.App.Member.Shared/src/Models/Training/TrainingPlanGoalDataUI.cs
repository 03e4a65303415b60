/*
 * Holds one selectable training-plan goal for display: identifier, name, ordering position,
 * description, two image URIs and a selection flag, all as plain auto-properties.
 */
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanGoalDataUI : INotifyPropertyChanged
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }

        public string Description { get; set; }

        public string ImageUri { get; set; }

        public string BackgroundImageUri { get; set; }

        public bool IsSelected { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
