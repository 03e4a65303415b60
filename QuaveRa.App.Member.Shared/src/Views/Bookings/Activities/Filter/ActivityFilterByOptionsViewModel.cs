/*
 * Presents filter options as toggleable rows headed by a select-all row, and writes the choices
 * back to the option models when the page is left. On initialization each entry in FilterOptions
 * is copied into a FilterSelectionModel bound to the selection command, and the select-all row is
 * inserted first. Toggling one row recomputes the select-all state, while toggling select-all
 * copies its new state to every row. Leaving the page is refused with an error popup while nothing
 * is selected; otherwise OnNavigatedFromAsync copies each row's state back by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Services;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter
{
    public class ActivityFilterByOptionsViewModel : ViewModelBase, IConfirmNavigationAsync
    {
        private readonly DelegateCommand<FilterSelectionModel> _selectionChangedCommand;
        private readonly DelegateCommand<FilterSelectionModel> _selectAllChangedCommand;
        private FilterSelectAllModel _selectAllItem;
        private string _selectAllText;
        private string _selectAtLeastOneText;
        private List<FilterSelectionModel> _options = new List<FilterSelectionModel>();

        protected virtual string SelectAllText
        {
            get => _selectAllText;
            set
            {
                if (string.Equals(_selectAllText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _selectAllText = value;
                OnPropertyChanged(nameof(SelectAllText));
            }
        }

        protected virtual string SelectAtLeastOneText
        {
            get => _selectAtLeastOneText;
            set
            {
                if (string.Equals(_selectAtLeastOneText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _selectAtLeastOneText = value;
                OnPropertyChanged(nameof(SelectAtLeastOneText));
            }
        }

        public List<FilterSelectionModel> Options
        {
            get => _options;
            set
            {
                // Equals here is reference equality, so assigning the same list instance raises no
                // change notification.
                if (Equals(Options, value))
                {
                    return;
                }
                _options = value;
                OnPropertyChanged(nameof(Options));
            }
        }

        /// <summary>
        /// Empty unless a derived class supplies entries; with none, Options holds only the
        /// select-all row.
        /// </summary>
        protected virtual List<FilterOptionModel> FilterOptions { get; } = new List<FilterOptionModel>();

        public ActivityFilterByOptionsViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _selectionChangedCommand = this.HandledByPrism<FilterSelectionModel>(SelectionChanged);
            _selectAllChangedCommand = this.HandledByPrism<FilterSelectionModel>(SelectAllChanged);
        }
        public async Task<bool> CanNavigateAsync(INavigationParameters parameters)
        {
            // The select-all row counts too, so an empty FilterOptions still passes because that
            // row starts selected.
            if (IsNoneSelected(Options))
            {
                await PopupDialogService.ErrorAsync(SelectAtLeastOneText);

                return false;

            }
            return true;
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            var options = FilterOptions.Select(option => new FilterSelectionModel
            {
                Id = option.Id,
                Name = option.Name,
                IsSelected = option.IsChecked,
                Command = _selectionChangedCommand
            }).ToList();

            _selectAllItem = new FilterSelectAllModel
            {
                Name = SelectAllText,
            };

            // With no real options, select-all is shown selected and gets no command to toggle it.
            if (options.Count == 0)
            {
                _selectAllItem.IsSelected = true;
            }
            else
            {
                _selectAllItem.IsSelected = IsAllSelected(options);
                _selectAllItem.Command = _selectAllChangedCommand;
            }

            // Index 0 keeps the select-all row above the real options.
            options.Insert(0, _selectAllItem);

            Options = options;
        }

        public override Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            foreach (var option in FilterOptions)
            {
                // Rows are matched by Name rather than Id; with duplicate names the first match
                // wins, and an option with no matching row becomes unchecked.
                var selection = Options.FirstOrDefault(o => o.Name == option.Name);
                option.IsChecked = selection?.IsSelected ?? false;
            }

            return base.OnNavigatedFromAsync(parameters);
        }

        private void SelectionChanged(FilterSelectionModel selection)
        {
            selection.IsSelected = !selection.IsSelected;
            // Example: three options with two selected; selecting the third makes IsAllSelected
            // return true, so select-all turns on. Deselecting any one turns it off again.
            _selectAllItem.IsSelected = IsAllSelected(Options);
        }

        private void SelectAllChanged(FilterSelectionModel selection)
        {
            selection.IsSelected = !selection.IsSelected;

            // The loop includes the select-all row itself, which already holds this state.
            foreach (var option in Options)
            {
                option.IsSelected = selection.IsSelected;
            }
        }

        private static bool IsAllSelected(List<FilterSelectionModel> options)
        {
            foreach (var option in options)
            {
                // The select-all row is skipped so its own state cannot affect the result; a list
                // with no other rows returns true.
                if (option is FilterSelectAllModel)
                {
                    continue;
                }
                if (!option.IsSelected)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsNoneSelected(List<FilterSelectionModel> options)
        {
            return !options.Any(o => o.IsSelected);
        }
    }
}
