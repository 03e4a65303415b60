/*
 * Represents one workout phase: its exercises, name and numeric position, plus an expanded state.
 * A phase can expand only when ExpandingEnabled is set and its Position matches the warming-up or
 * cooling-down phase. Changing IsExpanded reports the new state and the phase position to an
 * optional callback.
 */
using QuaveRa.App.Member.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    public class TrainingPlanPhaseDataUI : INotifyPropertyChanged
    {
        private bool _isExpanded;

        public Action<bool, int> OnExpandedToggled { get; set; }

        public List<TrainingPlanExerciseSummaryDataUI> Exercises { get; set; }

        public string Name { get; set; }

        public int Position { get; set; }

        public bool ExpandingEnabled { get; set; }

        /// <summary>
        /// Both conditions must hold. With ExpandingEnabled false, this is false whatever the
        /// position.
        /// </summary>
        public bool CanExpand =>

            ExpandingEnabled &&
            (IsInPhasePosition(TrainingPhasePosition.WarmingUp) ||
            IsInPhasePosition(TrainingPhasePosition.CoolingDown));

        public bool IsInPhasePosition(TrainingPhasePosition phasePosition)
        {
            // Compares against the enum member's integer value, so Position must use the same
            // numbering as TrainingPhasePosition.
            return Position == (int)phasePosition;
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // Assigning the current value does nothing, so the callback runs only on a real
                // change. Setting true twice in a row invokes it once.
                if (_isExpanded == value) return;

                _isExpanded = value;
                // Passing Position lets one shared handler tell which phase toggled. If no
                // callback is assigned, only the field changes.
                OnExpandedToggled?.Invoke(_isExpanded, Position);
            }
        }

        #region INotifyPropertyChanged

        // ReSharper disable once NotNullOrRequiredMemberIsNotInitialized
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
