/*
 * Describes one set target by name, unit and position. Min, Max and Value are kept as strings, so
 * any numeric use requires parsing first.
 */
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanTargetDataUI : INotifyPropertyChanged
    {
        public string Max { get; set; }

        public string Min { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public string Value { get; set; }

        public int Position { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
