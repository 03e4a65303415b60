/*
 * Pairs an image name with a selection flag and notifies bound views when either changes. Both
 * setters raise PropertyChanged only on a real change, and ImageName is compared ordinally, so a
 * difference in case alone still counts.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class WeeklyTargetModel : System.ComponentModel.INotifyPropertyChanged
    {
        private string imageName;
        public string ImageName
        {
            get => imageName;
            set
            {
                if (string.Equals(imageName, value, System.StringComparison.Ordinal)) return;
                imageName = value;
                OnPropertyChanged();
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's property name, so neither setter passes
        /// one.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
