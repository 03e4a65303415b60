using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// The sets of an exercise in the order the member does them, with a cursor on the current
    /// item: MoveToNextItem goes through the items of a set, then on to the next set, which starts
    /// again as not started.
    /// </summary>
    public class ExerciseBreakdown
    {
        public ExerciseBreakdown(IEnumerable<ExerciseBreakdownGroup> groups, bool isTimedBreakdown)
        {
            Groups = groups.Where(g => g.Items.Any()).ToList();
            IsTimedBreakdown = isTimedBreakdown;
        }

        public IList<ExerciseBreakdownGroup> Groups { get; }

        /// <summary>
        /// Timed exercises count each item down instead of waiting for the member.
        /// </summary>
        public bool IsTimedBreakdown { get; }

        public int CurrentGroupIndex { get; private set; }

        public int CurrentItemIndex { get; private set; }

        public int CurrentGroupNumber => CurrentGroupIndex + 1;

        public bool IsCurrentGroupStarted { get; set; }

        public ExerciseBreakdownGroup CurrentGroup => CurrentGroupIndex < Groups.Count ? Groups[CurrentGroupIndex] : null;

        public ExerciseBreakdownItem CurrentItem =>
            CurrentGroup != null && CurrentItemIndex < CurrentGroup.Items.Count ? CurrentGroup.Items[CurrentItemIndex] : null;

        public bool IsCurrentItemRestItem => CurrentItem?.IsRest ?? false;

        public bool AtLastBreakdownItem => CurrentGroupIndex >= Groups.Count - 1 && CurrentItemIndex >= (CurrentGroup?.Items.Count ?? 0) - 1;

        /// <summary>
        /// What follows the current item: the next item of this set, else the first of the next set.
        /// </summary>
        public string NextItemDescription
        {
            get
            {
                if (CurrentGroup == null)
                {
                    return null;
                }

                if (CurrentItemIndex + 1 < CurrentGroup.Items.Count)
                {
                    return CurrentGroup.Items[CurrentItemIndex + 1].Description;
                }

                return CurrentGroupIndex + 1 < Groups.Count ? Groups[CurrentGroupIndex + 1].Items.FirstOrDefault()?.Description : null;
            }
        }

        public void Reset()
        {
            CurrentGroupIndex = 0;
            CurrentItemIndex = 0;
            IsCurrentGroupStarted = false;
        }

        /// <summary>
        /// Returns false, leaving the cursor where it is, when the current item is the last one.
        /// </summary>
        public bool MoveToNextItem()
        {
            if (AtLastBreakdownItem)
            {
                return false;
            }

            if (CurrentItemIndex + 1 < CurrentGroup.Items.Count)
            {
                CurrentItemIndex++;
            }
            else
            {
                CurrentGroupIndex++;
                CurrentItemIndex = 0;
                IsCurrentGroupStarted = false;
            }

            return true;
        }
    }
}
