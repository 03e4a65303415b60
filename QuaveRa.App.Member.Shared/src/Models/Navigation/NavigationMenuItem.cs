/*
 * Extends the Xamarin.Forms menu item with an automation ID and flags for group end and
 * visibility, each stored in a plain field and raising PropertyChanged only on a real change.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Models.Navigation
{
    public class NavigationMenuItem : MenuItem
    {
        /// <summary>
        /// Plain field, not a BindableProperty, so it can act as a binding source but cannot be a
        /// binding target.
        /// </summary>
        private string _automationElementId;

        public string AutomationElementId
        {
            get => _automationElementId;
            set
            {
                if (string.Equals(_automationElementId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _automationElementId = value;

                OnPropertyChanged();
            }
        }
        
        private bool _isLastGroupItem;
        public bool IsLastGroupItem
        {
            get => _isLastGroupItem;
            set
            {
                if (_isLastGroupItem == value)
                {
                    return;
                }

                _isLastGroupItem = value;

                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Starts true, so items show unless set otherwise.
        /// </summary>
        private bool _isVisible = true;
        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;

                OnPropertyChanged();
            }
        }
    }
}
