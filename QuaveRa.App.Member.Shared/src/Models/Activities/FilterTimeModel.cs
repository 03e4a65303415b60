/*
 * Filter list entry that carries a start time and an end time of day as NodaTime LocalTime values,
 * each raising PropertyChanged when it changes. Nothing here checks that StartTime comes before
 * EndTime, so an EndTime earlier than StartTime is stored as given.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class FilterTimeModel : FilterItemModel
    {
        private LocalTime _startTime;
        private LocalTime _endTime;

        public LocalTime StartTime
        {
            get => _startTime;
            set
            {
                if (_startTime == value)
                {
                    return;
                }

                _startTime = value;
                
                OnPropertyChanged();
            }
        }

        public LocalTime EndTime
        {
            get => _endTime;
            set
            {
                if (_endTime == value)
                {
                    return;
                }

                _endTime = value;
                
                OnPropertyChanged();
            }
        }
    }
}
