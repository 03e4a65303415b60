using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Xamarin.Forms.Internals;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Services.Filters;

namespace QuaveRa.App.Member.Shared.Views.Filters
{
	/// <summary>
	/// Base for filter screens: snapshots the service state on open, restores it on cancel and
	/// keeps it on confirm.
	/// </summary>
	public abstract class FilterViewModelBase<TService, TItem> : ViewModelBase
		where TService : IFilterService
	{
		#region Fields

		TService filterService;

		bool isUpdating;

		DelegateCommand confirmCommand;
		DelegateCommand resetFiltersCommand;

		bool isResetAvailable;

		FilterInfoModel filterInfo;

		List<TItem> items;
		List<TItem> initialItems;

		#endregion Fields

		#region Properties

		protected TService FilterService
		{
			get => filterService;
			private set
			{
				if (Equals(filterService, value))
					return;

				filterService = value;
				OnPropertyChanged(nameof(FilterService));
			}
		}

		public bool IsUpdating
		{
			get => isUpdating;
			set
			{
				if (isUpdating == value)
					return;

				isUpdating = value;
				OnPropertyChanged(nameof(IsUpdating));
			}
		}

		public DelegateCommand ConfirmCommand
		{
			get => confirmCommand;
			private set
			{
				if (Equals(confirmCommand, value))
					return;

				confirmCommand = value;
				OnPropertyChanged(nameof(ConfirmCommand));
			}
		}

		public DelegateCommand ResetFiltersCommand
		{
			get => resetFiltersCommand;
			private set
			{
				if (Equals(resetFiltersCommand, value))
					return;

				resetFiltersCommand = value;
				OnPropertyChanged(nameof(ResetFiltersCommand));
			}
		}

		protected bool IsResetAvailable
		{
			get => isResetAvailable;
			set
			{
				if (isResetAvailable == value)
					return;

				isResetAvailable = value;
				OnPropertyChanged(nameof(IsResetAvailable));
			}
		}

		public FilterInfoModel FilterInfo
		{
			get => filterInfo;
			set
			{
				if (Equals(filterInfo, value))
					return;

				filterInfo = value;
				OnPropertyChanged(nameof(FilterInfo));
			}
		}

		protected List<TItem> Items
		{
			get => items;
			private set
			{
				if (Equals(Items, value))
					return;

				items = value;
				OnPropertyChanged(nameof(Items));
			}
		}

		protected List<TItem> InitialItems
		{
			get => initialItems;
			set
			{
				if (Equals(InitialItems, value))
					return;

				initialItems = value;
				OnPropertyChanged(nameof(InitialItems));
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Both commands are disabled while IsUpdating is true, so a second tap cannot start an
		/// overlapping close, confirm or reset.
		/// </summary>
		protected FilterViewModelBase(IViewModelBaseServices baseViewModelServices) 
			: base(baseViewModelServices)
		{
			CloseCommand = HandledByPrismAsync(CloseAsync);
			OnHardwareBackButton = CloseCommand;

			// Confirm needs FilterInfo with a Count above zero; a null FilterInfo disables it.
			ConfirmCommand = HandledByPrismAsync(ConfirmAsync,
					() => IsUpdating is false && FilterInfo?.Count > 0)
				.ObservesProperty(() => IsUpdating)
				.ObservesProperty(() => FilterInfo);
			ResetFiltersCommand = HandledByPrismAsync(ResetFiltersAsync, () => IsUpdating is false && IsResetAvailable)
				.ObservesProperty(() => IsUpdating)
				.ObservesProperty(() => IsResetAvailable);
		}

		#endregion Constructors

		#region Prism/Navigation Methods

		public override Task OnInitializeAsync(INavigationParameters parameters)
		{
			// TryGetValue leaves the out value at its default when a key is missing, so a missing
			// "FilterData" makes ToList throw and a missing "FilterService" fails at Backup.
			parameters.TryGetValue("FilterService", out TService filterServiceValue);
			parameters.TryGetValue("FilterData", out IEnumerable<TItem> dataValue);

			FilterService = filterServiceValue;
			Items = dataValue.ToList();

			// Backup allows us to store current state in case user cancels and navigates back.
			FilterService.Backup();

			// Must run after Backup so the state captured is the one the member had before opening
			// the screen.
			ApplyBaseFilter();

			// Build filters.
			BuildAllFilters();

			return base.OnInitializeAsync(parameters);
		}

		#endregion Prism/Navigation Methods

		#region Protected Abstract Methods

		protected abstract void BuildAllFilters();

		protected abstract void BuildFilter();

		protected abstract void OnApplyBaseFilter();

		#endregion Protected Abstract Methods

		#region Private/Helper Methods

		/// <summary>
		/// Reset, apply the subclass's base filter, then Restore, so the saved selection is
		/// reapplied on top of the base filter.
		/// </summary>
		void ApplyBaseFilter()
		{
			FilterService.Reset();
			OnApplyBaseFilter();
			FilterService.Restore();
		}

		async Task CloseAsync()
		{
			IsUpdating = true;

			// Cancelling rolls the service back to the state captured in OnInitializeAsync before
			// leaving.
			FilterService.Restore();
			await OnNavigateBackModalRequest();

			IsUpdating = false;
		}

		/// <summary>
		/// Confirm leaves the service state untouched, so the changes made on this screen stay in
		/// effect.
		/// </summary>
		async Task ConfirmAsync()
		{
			IsUpdating = true;

			await OnNavigateBackModalRequest();
			IsUpdating = false;
		}

		/// <summary>
		/// Runs synchronously, so IsUpdating is true only between these two assignments.
		/// </summary>
		Task ResetFiltersAsync()
		{
			IsUpdating = true;
			// Flush current filters
			FilterService.Reset();
			// Rebuild filters
			BuildAllFilters();

			IsUpdating = false;

			return Task.CompletedTask;
		}

		/// <summary>
		/// Any toggle enables reset, even when the toggle returns the options to their starting
		/// state.
		/// </summary>
		void RefreshFilters()
		{
			BuildFilter();
			IsResetAvailable = true;
		}
		#endregion Private/Helper Methods

		#region Protected/Helper methods

		/// <summary>
		/// Toggle the option's IsSelected value to the opposite value and refresh the filters.
		/// </summary>
		/// <param name="option">The filter option to toggle.</param>
		protected void ToggleOption(FilterSelectionModel option, string propertyName)
		{
			// Assumes a non-null option; a null option throws here.
			option.IsSelected = !option.IsSelected;

			RefreshFilters();

			// Need to raise the propertyname for DataTemplateSelectors
			RaisePropertyChanged(propertyName);
		}

		/// <summary>
		/// Clears an enumerable of <see cref="FilterSelectionModel"/>s
		/// </summary>
		/// <param name="filters">IEnumerable of <see cref="FilterSelectionModel"/>s to clear selected from.</param>
		protected static void ClearSelected(IEnumerable<FilterSelectionModel> filters)
		{
			filters.ForEach(d => d.IsSelected = false);
		}

		/// <summary>
		/// Determines if any <see cref="FilterSelectionModel"/>s are selected in an Enumerable.
		/// </summary>
		/// <param name="filters">IEnumerable of <see cref="FilterSelectionModel"/> to determine if any are selected.</param>
		/// <returns>Whether or not any <see cref="FilterSelectionModel"/> is selected.</returns>
		protected static bool AnySelected(IEnumerable<FilterSelectionModel> filters)
		{
			return filters?.Any(d => d.IsSelected) ?? false;
		}

		/// <summary>
		/// Gets Selected items of the <see cref="Item"/>'s Type from the <see cref="FilterSelectionModel"/>s
		/// </summary>
		/// <typeparam name="TModel">The type to convert to.</typeparam>
		/// <param name="filters">IEnumerable of <see cref="FilterSelectionModel"/> to return the selected values from.</param>
		/// <returns>A collection of TModel containing all Selected items.</returns>
		protected static List<TModel> GetSelected<TModel>(IEnumerable<FilterSelectionModel> filters)
		{
			// Returns null when filters is null; each selected Item must be castable to TModel or
			// the cast throws.
			return filters?.Where(d => d.IsSelected).Select(d => (TModel)d.Item).ToList();
		}

		#endregion
	}
}
