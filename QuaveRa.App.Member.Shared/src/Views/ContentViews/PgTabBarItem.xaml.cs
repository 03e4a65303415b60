/*
 * Shows one tab header whose indicator and selection event follow a three-state selection. The
 * TabItem constructor binds the view to itself and stores the title and the deep link id that
 * identifies the tab. Outside code reports tab changes and deactivation through the public
 * handlers, and a tap selects the header directly.
 */
using System;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Component to display a tab header
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PgTabBarItem
    {
        /// <summary>
        /// Raised on every move into Selected, whether from a tap or from OnTabChanged.
        /// </summary>
        public EventHandler<TabChangedEventArgs> OnTabSelected;
        private string _title;
        private SelectedStates _selectedState;
        private string _deepLinkId;

        public string Title
        {
            get => _title;
            private set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        private SelectedStates SelectedState
        {
            get => _selectedState;
            set
            {
                // Equal values return early, so re-selecting a selected tab raises no event.
                if (_selectedState != value)
                {
                    _selectedState = value;
                    OnPropertyChanged(nameof(SelectedState));
                    SetSelectedIndicator();
                    if (_selectedState == SelectedStates.Selected)
                    {
                        OnTabSelected?.Invoke(this, new TabChangedEventArgs() { Id = _deepLinkId });
                    }
                }
            }
        }

        public PgTabBarItem()
        {
            InitializeComponent();
        }

        public PgTabBarItem(TabItem details)
        {
            InitializeComponent();
            // Binding the content to this view lets the XAML read Title.
            Content.BindingContext = this;
            Title = details.Title;
            AutomationId = details.Title;
            _deepLinkId = details.DeepLinkId;
        }

        public void OnTabChanged(object sender, TabChangedEventArgs args)
        {
            // Null args give a null Id, which matches a null deep link id, as from the
            // parameterless constructor, and selects the tab.
            SelectedState = args?.Id == _deepLinkId ? SelectedStates.Selected : SelectedStates.NotSelected;
        }

        public void OnTabDeactivated(object sender, EventArgs args)
        {
            // Selected becomes SelectedButInactive so the indicator stays on; any other state
            // drops to NotSelected.
            SelectedState = SelectedState == SelectedStates.Selected ? SelectedStates.SelectedButInactive : SelectedStates.NotSelected;
        }
        
        private void OnTabHeaderTapped(object sender, EventArgs args)
        {
            SelectedState = SelectedStates.Selected;
        }
        
        private void SetSelectedIndicator()
        {
            IndicatorOn.IsVisible = _selectedState != SelectedStates.NotSelected;
            IndicatorOff.IsVisible = _selectedState == SelectedStates.NotSelected;
        }

        /// <summary>
        /// NotSelected is the default, but the indicators keep their XAML state until the first
        /// change.
        /// </summary>
        private enum SelectedStates
        {
            NotSelected,
            Selected,
            SelectedButInactive
        }
    }
}
