/*
 * Groups the targets of one exercise set as an enumerable of TrainingPlanTargetDataUI items.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanSetDataUI : INotifyPropertyChanged
    {
        public IEnumerable<TrainingPlanTargetDataUI> Targets { get; set; }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
