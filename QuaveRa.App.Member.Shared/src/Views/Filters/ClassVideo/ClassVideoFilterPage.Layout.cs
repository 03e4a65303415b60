/*
 * Builds the class video filter page's view tree in code. It holds a title bar, a loading
 * indicator, a framed grid of three toggle buttons, five expanding filter lists, a bottom shadow
 * and a two-button footer. Each part is bound by property path to the page's binding context.
 * Helper methods create the buttons and expanding filters, and look up translated text and
 * resources.
 */
using Prism.Ioc;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Filters.ClassVideo.ContentViews;
using QuaveRa.App.Member.Shared.Views.Filters.Converters;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo
{
    public partial class ClassVideoFilterPage : PgContentPage
    {
        /// <summary>
        /// Category passed with every key in Translate.
        /// </summary>
        private const string TextCategory = "ClassVideoFilterPageText";

        private PgScrollView MainScrollView;
        private TitleView TitleBar;

        private void InitializeComponent()
        {
            var descriptionConverter = new ContainerProvider<FilterSelectedDescriptionConverter>();
            var buttonTitleConverter = new ContainerProvider<FilterButtonTitleConverter>();

            var titleBar = new TitleView();
            var scrollView = new PgScrollView();
            scrollView.StyleId = scrollView.StyleId ?? "MainScrollView";
            titleBar.StyleId = titleBar.StyleId ?? "TitleBar";
            MainScrollView = scrollView;
            TitleBar = titleBar;

            BackgroundColor = (Color)GetResource("MonoBlack");
            ScrollingView = scrollView;
            TitleBarView = titleBar;
            SetValue(PgContentPage.HasBottomSafeAreaProperty, false);
            Resources.Add("FilterDescriptionConverter", descriptionConverter);
            Resources.Add("FilterButtonTitleConverter", buttonTitleConverter);

            var pageGrid = new PgGrid
            {
                BackgroundColor = (Color)GetResource("MonoGrey1"),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var contentStack = new PgStackLayout();
            contentStack.Children.Add(titleBar);

            var loadingView = new LoadingAnimationView
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 56, 0, 0)
            };
            loadingView.SetBinding(VisualElement.IsVisibleProperty, "IsUpdating");
            contentStack.Children.Add(loadingView);

            var filtersStack = new PgStackLayout
            {
                Margin = new Thickness(16),
                Spacing = 16
            };

            var buttonGrid = new PgGrid
            {
                RowSpacing = 16,
                ColumnSpacing = 16,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var favouritesButton = CreateFilterButton("Favourite.IsSelected", "FavouritesButton", "SelectFavouriteCommand", null);
            Grid.SetRow(favouritesButton, 0);
            Grid.SetColumnSpan(favouritesButton, 2);
            buttonGrid.Children.Add(favouritesButton);

            var watchedButton = CreateFilterButton("Watched[0].IsSelected", "VideosWatchedButton", "SelectWatchedCommand", "0");
            Grid.SetRow(watchedButton, 1);
            Grid.SetColumn(watchedButton, 0);
            buttonGrid.Children.Add(watchedButton);

            var notWatchedButton = CreateFilterButton("Watched[1].IsSelected", "VideosNotWatchedButton", "SelectWatchedCommand", "1");
            Grid.SetRow(notWatchedButton, 1);
            Grid.SetColumn(notWatchedButton, 1);
            buttonGrid.Children.Add(notWatchedButton);

            var optionsFrame = new PgFlatFrame
            {
                CornerRadius = Convert.ToSingle(GetResource("DefaultCornerRadius")),
                BackgroundColor = (Color)GetResource("MonoWhite"),
                Padding = new Thickness(16),
                Content = buttonGrid
            };
            filtersStack.Children.Add(optionsFrame);

            filtersStack.Children.Add(CreateExpandingFilter("Category", "TitleCategory", "SelectCategoryCommand", descriptionConverter));
            filtersStack.Children.Add(CreateExpandingFilter("Difficulty", "TitleDifficulty", "SelectDifficultyCommand", descriptionConverter));
            filtersStack.Children.Add(CreateExpandingFilter("Duration", "TitleDuration", "SelectDurationCommand", descriptionConverter));
            filtersStack.Children.Add(CreateExpandingFilter("Equipment", "TitleEquipment", "SelectEquipmentCommand", descriptionConverter));
            filtersStack.Children.Add(CreateExpandingFilter("Instructor", "TitleInstructor", "SelectInstructorCommand", descriptionConverter));

            contentStack.Children.Add(filtersStack);
            scrollView.Content = contentStack;
            pageGrid.Children.Add(scrollView);

            var shadowImage = new PgImage
            {
                VerticalOptions = LayoutOptions.End,
                Style = (Style)GetResource("BottomShadowImageStyle")
            };
            Grid.SetRow(shadowImage, 0);
            pageGrid.Children.Add(shadowImage);

            var footer = new DualButtonFooterView();
            Grid.SetRow(footer, 1);
            footer.SetBinding(DualButtonFooterView.LeftButtonCommandProperty, new Binding("ResetFiltersCommand", BindingMode.OneTime));
            footer.LeftButtonText = Translate("ResetFilters");
            footer.SetBinding(DualButtonFooterView.RightButtonCommandProperty, new Binding("ConfirmCommand", BindingMode.OneTime));
            footer.SetBinding(DualButtonFooterView.RightButtonTextProperty, new Binding("FilterInfo", converter: (FilterButtonTitleConverter)buttonTitleConverter));
            pageGrid.Children.Add(footer);

            SetValue(PgContentPage.PageContentProperty, pageGrid);
        }

        private PgButton CreateFilterButton(string selectedPath, string textKey, string commandPath, string commandParameter)
        {
            var button = new PgButton
            {
                Style = (Style)GetResource("FilterButton")
            };
            button.SetBinding(PgButton.IsSelectedProperty, selectedPath);
            button.Text = Translate(textKey);
            button.SetBinding(Button.CommandProperty, new Binding(commandPath, BindingMode.OneTime));
            // A null parameter leaves CommandParameter unset. The two watched buttons pass "0" and
            // "1" so that both can share SelectWatchedCommand.
            if (commandParameter != null)
                button.CommandParameter = commandParameter;
            return button;
        }

        private ExpandingFilterView CreateExpandingFilter(string path, string titleKey, string commandPath, ContainerProvider<FilterSelectedDescriptionConverter> descriptionConverter)
        {
            var filterView = new ExpandingFilterView();
            // One path feeds this view's visibility (through the IsNotNullConverter resource), its
            // items and its description.
            filterView.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: (IValueConverter)GetResource("IsNotNullConverter")));
            filterView.Title = Translate(titleKey);
            filterView.SetBinding(ExpandingFilterView.ItemsSourceProperty, path);
            filterView.SetBinding(ExpandingFilterView.TappedCommandProperty, new Binding(commandPath, BindingMode.OneTime));
            filterView.SetBinding(ExpandingFilterView.DescriptionProperty, new Binding(path, converter: (FilterSelectedDescriptionConverter)descriptionConverter));
            return filterView;
        }

        private static string Translate(string key)
        {
            // ProvideValue is called with a null service provider, and its result is cast to
            // string.
            return (string)((IMarkupExtension)new TranslateExtension { Key = key, Category = TextCategory }).ProvideValue(null);
        }

        /// <summary>
        /// Page resources win over application resources. This returns null when neither holds the
        /// key or Application.Current is null.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
