/*
 * Gathers gym filter items into an observable collection that a grouped list can bind to, with a
 * display title and a separate accessible title. Changes to either title are announced through the
 * collection's inherited PropertyChanged event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Gym
{
    public class GymFilterGroupModel : ObservableCollection<GymFilterItemModel>
    {
        public GymFilterGroupModel(IEnumerable<GymFilterItemModel> items) : base(items) { }

        private string groupTitle;

        /// <summary>
        /// Gets or sets the group title.
        /// </summary>
        /// <value>The group title.</value>
        public string GroupTitle
        {
            get => groupTitle;
            set
            {
                if (string.Equals(groupTitle, value, System.StringComparison.Ordinal)) return;
                groupTitle = value;
                // GroupTitleAccessible is raised too because its getter falls back to GroupTitle
                // while no accessible title is set; with it unset, setting GroupTitle to "North"
                // makes GroupTitleAccessible read "North".
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitleAccessible)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitle)));
            }
        }

        private string _groupTitleAccessible;
        public string GroupTitleAccessible
        {
            get => _groupTitleAccessible ?? GroupTitle;
            set
            {
                // Setting this back to null restores the fallback to GroupTitle.
                if (string.Equals(_groupTitleAccessible, value, System.StringComparison.Ordinal)) return;
                _groupTitleAccessible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitleAccessible)));
            }
        }
    }
}
