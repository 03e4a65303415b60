/*
 * Builds the activity details page in code: a white scroll view with a header, info tiles and
 * labelled detail rows bound to the page's binding context, overlaid by a bottom bar holding the
 * booking button.
 */
using Prism.Ioc;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.ContentViews;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail
{
    public partial class ActivityDetailsPage : PgContentPage
    {
        /// <summary>
        /// Serves as the translation category for Translate and as the converter parameter for
        /// booking status text.
        /// </summary>
        private const string TextCategory = "ClassDetailsPageText";

        private PgScrollView ScrollView;

        private void InitializeComponent()
        {
            var bookingButtonTextConverter = new ContainerProvider<BookingButtonTextConverter>();

            var scrollView = new PgScrollView { StyleId = "ScrollView" };
            ScrollView = scrollView;

            ScrollingView = scrollView;
            SetValue(HasBottomSafeAreaProperty, false);
            SetValue(HasTopSafeAreaProperty, false);
            Resources.Add("BookingButtonTextConverter", bookingButtonTextConverter);

            var calendarButton = new PgSvgButton();
            calendarButton.SetValue(PgSvg.ResourceIdProperty, "Resources.Svg.icon_navigation_calendar.svg");
            calendarButton.Style = GetResource<Style>("ToolbarSvgButton");
            calendarButton.SetBinding(PgSvgButton.CommandProperty, new Binding("AddToCalendarAction", BindingMode.OneTime));
            AutomationProperties.SetIsInAccessibleTree(calendarButton, true);
            AutomationProperties.SetName(calendarButton, Translate("AddClassToCalendarButtonAccessible"));
            SetValue(ExtraNavBarItemsProperty, new ContentView { Content = calendarButton });

            var pageGrid = new PgGrid { Padding = new Thickness(0) };

            scrollView.BackgroundColor = GetResource<Color>("MonoWhite");

            var contentGrid = new PgGrid
            {
                Padding = new Thickness(0, 0, 0, 80),
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var header = new HeaderView();
            Grid.SetRow(header, 0);
            contentGrid.Children.Add(header);

            var details = new PgStackLayout { Padding = new Thickness(16), Spacing = 16 };
            Grid.SetRow(details, 1);
            details.Children.Add(new InfoTilesView());

            var timeStack = new PgStackLayout { Spacing = 4 };
            var dateLabel = new PgLabel { Style = GetResource<Style>("BodyLBlack") };
            dateLabel.SetBinding(PgLabel.TextProperty, new Binding(
                "CurrentActivity.ScheduledActivity.StartDateTime",
                converter: GetResource<IValueConverter>("FormattedDateTimeStringConverter"),
                converterParameter: "LongDayLongMonthAtTimeB"));
            timeStack.Children.Add(dateLabel);
            var durationLabel = new PgLabel { Style = GetResource<Style>("BodyMBlack") };
            durationLabel.SetBinding(PgLabel.TextProperty, new Binding(
                "CurrentActivity.ScheduledActivity.DurationMinutes",
                converter: GetResource<IValueConverter>("FormattedStringConverter"),
                converterParameter: "ClassDetailsPageText.DurationMinutes"));
            timeStack.Children.Add(durationLabel);
            details.Children.Add(timeStack);

            var availabilityItem = new MainDetailItemView { Title = Translate("AvailabilitySubtitle") };
            availabilityItem.SetBinding(BaseDetailItem.DetailProperty, new Binding(
                "CurrentActivity.Availability.BookingStatus",
                converter: GetResource<IValueConverter>("TranslateConverter"),
                converterParameter: TextCategory));
            details.Children.Add(availabilityItem);

            var spacesGrid = new PgGrid();
            spacesGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "HasNoSpacesAvailable",
                converter: GetResource<IValueConverter>("InverseBoolConverter")));
            var spacesItem = new MainDetailItemView { Title = Translate("SpacesSubtitle") };
            spacesItem.SetBinding(BaseDetailItem.DetailProperty, new Binding("CurrentActivity.ScheduledActivity.AvailableSpaces"));
            spacesGrid.Children.Add(spacesItem);
            details.Children.Add(spacesGrid);

            var waitingListGrid = new PgGrid();
            waitingListGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsActivityWaitingListOpen"));
            var waitingListItem = new MainDetailItemView { Title = Translate("SpacesSubtitle") };
            waitingListItem.SetBinding(BaseDetailItem.DetailProperty, new Binding(
                "CurrentActivity.ScheduledActivity.WaitingListCount",
                converter: GetResource<IValueConverter>("IntegerCountToDescriptionConverter"),
                converterParameter: Translate("PeopleOnWaitingList")));
            waitingListItem.SetBinding(BaseDetailItem.SecondaryDetailProperty, new Binding(
                "CurrentActivity.ScheduledActivity.AvailableWaitingListSpaces",
                converter: GetResource<IValueConverter>("IntegerCountToDescriptionConverter"),
                converterParameter: Translate("WaitingListSpaces")));
            waitingListGrid.Children.Add(waitingListItem);
            details.Children.Add(waitingListGrid);

            var fullyBookedGrid = new PgGrid();
            fullyBookedGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsActivityFullyBooked"));
            var fullyBookedItem = new MainDetailItemView
            {
                Title = Translate("SpacesSubtitle"),
                Detail = Translate("SpacesFullyBooked")
            };
            fullyBookedGrid.Children.Add(fullyBookedItem);
            details.Children.Add(fullyBookedGrid);

            var studioItem = new MainDetailItemView { Title = Translate("StudioSubtitle") };
            studioItem.SetBinding(BaseDetailItem.DetailProperty, new Binding("CurrentActivity.ScheduledActivity.Studio"));
            details.Children.Add(studioItem);

            var instructorItem = new MainDetailItemView { Title = Translate("InstructorSubtitle") };
            instructorItem.SetBinding(BaseDetailItem.DetailProperty, new Binding("CurrentActivity.ScheduledActivity.InstructorName"));
            details.Children.Add(instructorItem);

            var divider = new PgBoxView { Style = GetResource<Style>("DividerLine") };
            details.Children.Add(divider);

            var descriptionItem = new MinorDetailItemView { Title = Translate("DescriptionSubtitle") };
            descriptionItem.SetBinding(BaseDetailItem.DetailProperty, new Binding("CurrentActivity.ScheduledActivity.Description"));
            details.Children.Add(descriptionItem);

            var cancellationItem = new MinorDetailItemView
            {
                Title = Translate("CancellationRulesSubtitle"),
                Detail = Translate("CancellationRules")
            };
            cancellationItem.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSanctionCommunicationShown", BindingMode.OneTime));
            details.Children.Add(cancellationItem);

            var noShowItem = new MinorDetailItemView
            {
                Title = Translate("NoShowPolicySubtitle"),
                Detail = Translate("NoShowPolicy")
            };
            noShowItem.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSanctionCommunicationShown", BindingMode.OneTime));
            details.Children.Add(noShowItem);

            var categoryItem = new MinorDetailItemView { Title = Translate("CategorySubtitle") };
            categoryItem.SetBinding(BaseDetailItem.DetailProperty, new Binding(
                "CurrentActivity.ScheduledActivity.CategoryName",
                converter: GetResource<IValueConverter>("TranslateLookupConverter"),
                converterParameter: "ClassDetailsCategoryNameText"));
            details.Children.Add(categoryItem);

            var gymItem = new MinorDetailItemView { Title = Translate("GymSubtitle") };
            gymItem.SetBinding(BaseDetailItem.DetailProperty, new Binding("CurrentActivity.ScheduledActivity.Gym.Name"));
            details.Children.Add(gymItem);

            contentGrid.Children.Add(details);
            scrollView.Content = contentGrid;
            pageGrid.Children.Add(scrollView);

            var bottomGrid = new PgGrid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                },
                VerticalOptions = LayoutOptions.End
            };

            var shadowImage = new PgImage { VerticalOptions = LayoutOptions.Start };
            Grid.SetRow(shadowImage, 0);
            shadowImage.Style = GetResource<Style>("BottomShadowImageStyle");
            shadowImage.HeightRequest = 4;
            bottomGrid.Children.Add(shadowImage);

            var buttonBackground = new PgBoxView { Opacity = 0.92, HeightRequest = 80 };
            Grid.SetRow(buttonBackground, 1);
            buttonBackground.BackgroundColor = GetResource<Color>("MonoGrey2");
            bottomGrid.Children.Add(buttonBackground);

            var bookingButton = new PgBusyButton { Margin = new Thickness(16) };
            Grid.SetRow(bookingButton, 1);
            bookingButton.Style = GetResource<Style>("PrimaryBusyButton1");
            bookingButton.SetBinding(PgBusyButton.IsBusyProperty, new Binding("IsUpdatingActivity"));
            bookingButton.SetBinding(PgBusyButton.CommandProperty, new Binding("ButtonActionCommand", BindingMode.OneTime));
            bookingButton.SetBinding(PgBusyButton.TextProperty, new Binding(
                "CurrentActivity",
                converter: (BookingButtonTextConverter)bookingButtonTextConverter));
            bottomGrid.Children.Add(bookingButton);

            pageGrid.Children.Add(bottomGrid);

            SetValue(PageContentProperty, pageGrid);
        }

        private static T GetResource<T>(string key)
        {
            return (T)(Application.Current.Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key]);
        }

        private static string Translate(string key)
        {
            // ProvideValue receives no service provider, so it has only Key and Category to work
            // from.
            IMarkupExtension extension = new TranslateExtension { Key = key, Category = TextCategory };
            return (string)extension.ProvideValue(null);
        }
    }
}
