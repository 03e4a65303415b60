/*
 * Adds a selection flag to a gym so it can serve as a toggleable filter entry; IsSelected notifies
 * listeners only when its value changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Member.Shared.Models.Gym
{
    public class GymFilterItemModel : QuaveRa.App.Member.Shared.AppModels.Gyms.Gym, INotifyPropertyChanged
    {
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
        /// CallerMemberName supplies the property name, so IsSelected's setter passes none.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
