/*
 * Bindable models for grouped filter lists. FilterGroupModel is an observable collection of
 * FilterItemModel entries with a title and an accessible title. FilterItemModel carries an item,
 * an id, a name, and a command with its parameter. Each setter ignores a value equal to the
 * current one and raises PropertyChanged only on a real change.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class FilterGroupModel : ObservableCollection<FilterItemModel>
    {
        private string _groupTitle;
        private string _groupTitleAccessible;

        public string GroupTitle
        {
            get => _groupTitle;
            set
            {
                if (string.Equals(_groupTitle, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _groupTitle = value;

                // GroupTitleAccessible falls back to GroupTitle while it is unset, so a title
                // change must also notify it. Without this, bound accessibility text would keep
                // the old title.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitleAccessible)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitle)));
            }
        }

        public string GroupTitleAccessible
        {
            // Setting this to null brings the fallback back. For example, with GroupTitle "Gyms"
            // and no accessible title set, this returns "Gyms".
            get => _groupTitleAccessible ?? GroupTitle;
            set
            {
                if (string.Equals(_groupTitleAccessible, value, StringComparison.Ordinal))
                {
                    return;
                }

                _groupTitleAccessible = value;
                
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupTitleAccessible)));
            }
        }
    }

    /// <summary>
    /// Base for filter list entries. Subclasses add their own properties and reuse
    /// OnPropertyChanged to raise changes.
    /// </summary>
    public class FilterItemModel: INotifyPropertyChanged
    {
        private object _item;
        private int _id;
        private string _name;
        private System.Windows.Input.ICommand _command;
        private object _commandParameter;

        public object Item
        {
            get => _item;
            set
            {
                // Item, Command and CommandParameter are compared with the static object.Equals.
                // It treats two nulls as equal and otherwise uses the value's own Equals.
                if (Equals(_item, value))
                {
                    return;
                }
                
                _item = value;
                
                OnPropertyChanged();
            }
        }

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged();
            }
        }
        
        public string Name
        {
            get => _name;
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "Yoga" to "yoga"
                // counts as a change.
                if (string.Equals(_name, value, StringComparison.Ordinal))
                {
                    return;
                }

                _name = value;
                OnPropertyChanged();
            }
        }

        public System.Windows.Input.ICommand Command
        {
            get => _command;
            set
            {
                if (Equals(_command, value))
                {
                    return;
                }
                
                _command = value;
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => _commandParameter;
            
            set
            {
                if (Equals(_commandParameter, value))
                {
                    return;
                }
                
                _commandParameter = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
