/*
 * Observable list of menu items with an optional title whose changes raise the collection's own
 * PropertyChanged event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class NavigationMenu : ObservableCollection<NavigationMenuItem>
    {
        private string _menuTitle;
        
        public string MenuTitle
        {
            get => _menuTitle;
            set
            {
                if (string.Equals(_menuTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _menuTitle = value;

                // Uses ObservableCollection's protected overload, which needs explicit event args
                // naming the property.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MenuTitle)));
            }
        }

        /// <summary>
        /// The base constructor copies the given items and throws if the sequence is null.
        /// </summary>
        public NavigationMenu(IEnumerable<NavigationMenuItem> items ) : base(items)
        {
        }

        public NavigationMenu(string title, IEnumerable<NavigationMenuItem> items) : base(items)
        {
            MenuTitle = title;
        }
    }
    
}
