/*
 * Wraps a sequence of simple list items in an observable collection so a grouped list can show
 * them under a heading, together with an automation identifier. The constructor copies the given
 * items into the collection, and title or identifier changes are announced through the
 * collection's inherited PropertyChanged event.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    public class ListItemGroup : ObservableCollection<SimpleListItem>
    {
        public ListItemGroup(IEnumerable<SimpleListItem> items) : base(items) { }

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
                // Ordinal comparison means titles that differ only in case still count as a change
                // and raise a notification.
                if (string.Equals(groupTitle, value, System.StringComparison.Ordinal)) return;
                groupTitle = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitle)));
            }
        }

        private string automationId;

        /// <summary>
        /// Gets or sets the automation identifier.
        /// </summary>
        /// <value>The automation identifier.</value>
        public string AutomationId
        {
            get => automationId;
            set
            {
                if (string.Equals(automationId, value, System.StringComparison.Ordinal)) return;
                automationId = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AutomationId)));
            }
        }
    }
}
