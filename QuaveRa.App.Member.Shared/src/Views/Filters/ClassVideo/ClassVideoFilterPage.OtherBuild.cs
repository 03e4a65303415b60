/*
 * Builds the filter screen in code: a title bar, a scrollable stack of tappable option chips
 * grouped by section, and Reset and Confirm buttons, all bound to the page's view model. Each chip
 * turns accent-coloured while its IsSelected path is true, and tapping it runs a view-model
 * command. When a view model is attached, the title bar is marked for each filter group that
 * already has a selection.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.ViewModels.Filters.ClassVideo;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo
{
	public partial class ClassVideoFilterPage : PgContentPage
	{
		private PgScrollView MainScrollView;
		private TitleView TitleBar;

		public ClassVideoFilterPage()
		{
			InitializeComponent();

			On<Android>()
				.SetBottomPadding(Keyboard.Offset);
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			// Any other binding context, including null, leaves the title bar unmarked.
			if (!(BindingContext is ClassVideoFilterPageViewModel viewModel))
				return;

			// The title bar's IsUpdating is bound two-way to this flag, so it stays true only
			// while the marks are applied.
			viewModel.IsUpdating = true;

			if (viewModel.Favourite?.IsSelected == true)
				TitleBar.MarkAllFilters();

			// Index 0 is the "Watched" chip and index 1 is "Not watched", matching the parameters
			// "0" and "1" set in InitializeComponent.
			if (viewModel.Watched?[0]?.IsSelected == true)
				TitleBar.MarkWatchedFilter(0);

			if (viewModel.Watched?[1]?.IsSelected == true)
				TitleBar.MarkWatchedFilter(1);

			if (viewModel.Category.IsMarked())
				TitleBar.MarkCategoryFilter();

			if (viewModel.Difficulty.IsMarked())
				TitleBar.MarkDifficultyFilter();

			if (viewModel.Duration.IsMarked())
				TitleBar.MarkDurationFilter();

			if (viewModel.Equipment.IsMarked())
				TitleBar.MarkEquipmentFilter();

			if (viewModel.Instructor.IsMarked())
				TitleBar.MarkInstructorFilter();

			viewModel.IsUpdating = false;
		}

		private void InitializeComponent()
		{
			TitleBar = new TitleView();
			TitleBar.SetBinding(TitleView.IsUpdatingProperty, nameof(ClassVideoFilterPageViewModel.IsUpdating), BindingMode.TwoWay);
			TitleBar.SetBinding(TitleView.FilterInfoProperty, nameof(ClassVideoFilterPageViewModel.FilterInfo), BindingMode.TwoWay);

			var favourite = CreateOption(
				new Label { Text = "Favourites" },
				"Favourite.IsSelected",
				new Binding(nameof(ClassVideoFilterPageViewModel.SelectFavouriteCommand)),
				null);

			var watched = CreateOption(
				new Label { Text = "Watched" },
				"Watched[0].IsSelected",
				new Binding(nameof(ClassVideoFilterPageViewModel.SelectWatchedCommand)),
				new Binding(".", source: "0"));

			var notWatched = CreateOption(
				new Label { Text = "Not watched" },
				"Watched[1].IsSelected",
				new Binding(nameof(ClassVideoFilterPageViewModel.SelectWatchedCommand)),
				new Binding(".", source: "1"));

			var filters = new StackLayout
			{
				Padding = new Thickness(16),
				Spacing = 12,
				Children =
				{
					new FlexLayout
					{
						Wrap = FlexWrap.Wrap,
						Children = { favourite, watched, notWatched }
					}
				}
			};

			AddSection(filters, "Category", nameof(ClassVideoFilterPageViewModel.Category), nameof(ClassVideoFilterPageViewModel.SelectCategoryCommand));
			AddSection(filters, "Difficulty", nameof(ClassVideoFilterPageViewModel.Difficulty), nameof(ClassVideoFilterPageViewModel.SelectDifficultyCommand));
			AddSection(filters, "Duration", nameof(ClassVideoFilterPageViewModel.Duration), nameof(ClassVideoFilterPageViewModel.SelectDurationCommand));
			AddSection(filters, "Equipment", nameof(ClassVideoFilterPageViewModel.Equipment), nameof(ClassVideoFilterPageViewModel.SelectEquipmentCommand));
			AddSection(filters, "Instructor", nameof(ClassVideoFilterPageViewModel.Instructor), nameof(ClassVideoFilterPageViewModel.SelectInstructorCommand));

			MainScrollView = new PgScrollView { Content = filters };

			var resetButton = new Button { Text = "Reset" };
			resetButton.SetBinding(Button.CommandProperty, nameof(ClassVideoFilterPageViewModel.ResetFiltersCommand));

			var confirmButton = new Button { Text = "Confirm" };
			confirmButton.SetBinding(Button.CommandProperty, nameof(ClassVideoFilterPageViewModel.ConfirmCommand));

			var buttons = new Grid
			{
				Padding = new Thickness(16, 8),
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = GridLength.Star },
					new ColumnDefinition { Width = GridLength.Star }
				}
			};
			buttons.Children.Add(resetButton, 0, 0);
			buttons.Children.Add(confirmButton, 1, 0);

			var layout = new Grid
			{
				RowSpacing = 0,
				RowDefinitions =
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Star },
					new RowDefinition { Height = GridLength.Auto }
				}
			};
			layout.Children.Add(TitleBar, 0, 0);
			layout.Children.Add(MainScrollView, 0, 1);
			layout.Children.Add(buttons, 0, 2);

			Content = layout;
		}

		private void AddSection(StackLayout filters, string title, string itemsPath, string commandName)
		{
			var options = new FlexLayout { Wrap = FlexWrap.Wrap };
			options.SetBinding(BindableLayout.ItemsSourceProperty, itemsPath);
			BindableLayout.SetItemTemplate(options, new DataTemplate(() =>
			{
				var label = new Label();
				label.SetBinding(Label.TextProperty, "Name");

				// The command binding takes this page as its source, because each chip's own
				// context is its item. The parameter "." passes that item to the command.
				return CreateOption(
					label,
					"IsSelected",
					new Binding($"BindingContext.{commandName}", source: this),
					new Binding("."));
			}));

			filters.Children.Add(new Label { Text = title, FontAttributes = FontAttributes.Bold });
			filters.Children.Add(options);
		}

		private static Frame CreateOption(Label label, string isSelectedPath, BindingBase command, BindingBase commandParameter)
		{
			var option = new Frame
			{
				Padding = new Thickness(12, 8),
				Margin = new Thickness(0, 0, 8, 8),
				CornerRadius = 16,
				HasShadow = false,
				BorderColor = Color.Gray,
				BackgroundColor = Color.Transparent,
				Content = label
			};

			var selectedTrigger = new DataTrigger(typeof(Frame))
			{
				Binding = new Binding(isSelectedPath),
				Value = true
			};
			selectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Accent });
			option.Triggers.Add(selectedTrigger);

			var tap = new TapGestureRecognizer();
			tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
			// The Favourites chip passes null here, so its command gets no parameter.
			if (commandParameter != null)
				tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, commandParameter);
			option.GestureRecognizers.Add(tap);

			return option;
		}
	}
}
