/*
 * Holds two integers, Max and Count, for a bound view to watch; each setter stores the new value
 * and raises PropertyChanged only when it differs, so assigning the same number twice sends no
 * second notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Member.Shared.Models.Filter
{
    public class FilterInfoModel : System.ComponentModel.INotifyPropertyChanged
    {
        private int max;
        public int Max
        {
            get => max;
            set
            {
                if (max == value) return;
                max = value;
                OnPropertyChanged();
            }
        }

        private int count;

        public int Count
        {
            get => count;
            set
            {
                if (count == value) return;
                count = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so both setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
