/*
 * View model of one training plan level. Its values are copied one by one from the training API's
 * level data, and it adds a selection flag that the API data does not have.
 */
using System.ComponentModel;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// A training plan level as the settings pages show it, with its selection flag.
    /// </summary>
    public class TrainingLevelDataUI : INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every property at its default: null strings, Position 0 and IsSelected false.
        /// </summary>
        public TrainingLevelDataUI()
        {
        }

        public TrainingLevelDataUI(TrainingPlanLevelData level)
        {
            // The level must not be null, because its properties are read without a check.
            Id = level.Id;
            Name = level.Name;
            // A level with no position becomes 0, so it sorts together with any level whose
            // position is 0.
            Position = level.Position ?? 0;
            Description = level.Description;
            ImageUri = level.ImageUri;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }

        public string Description { get; set; }

        public string ImageUri { get; set; }

        /// <summary>
        /// Neither constructor sets this, so a new instance always starts unselected.
        /// </summary>
        public bool IsSelected { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
