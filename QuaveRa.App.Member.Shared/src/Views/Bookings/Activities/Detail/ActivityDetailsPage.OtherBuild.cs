/*
 * Builds the activity detail page entirely in code, as a vertical list of labels, buttons and
 * nested layouts inside a scroll view. Each control reads its value from the page's binding
 * context through string property paths, mostly under CurrentActivity. Booleans from that same
 * context decide which sections are visible and whether the main action button is enabled.
 */
using NodaTime;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Behaviors;
using QuaveRa.App.Common.Services.Logging;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.Training.Api.Contracts.V1;
using QuaveRa.App.Member.Shared.AppModels;
using QuaveRa.App.Common.Services.SyncStatus;
using QuaveRa.App.Common.UserExperience.Toasts;
using QuaveRa.App.Member.Shared.DataServices.Apis;
using QuaveRa.App.Member.Shared.AppModels.Bookables;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Extensions.Bookings;
using QuaveRa.App.Member.Shared.Repositories.Classes;
using QuaveRa.App.Member.Shared.AppModels.BookableClasses;
using QuaveRa.App.Member.Shared.AppModels.ClassCategories;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.UserExperience.Dialogs.Custom;
using QuaveRa.App.Member.Shared.BusinessLogic.BookableClasses;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ActivityDetailsPage : PgContentPage
  {
    #region Fields

    /// <summary>
    /// Assigned once in BuildLayout and then also set as the page's Content.
    /// </summary>
    private PgScrollView ScrollView;

    #endregion Fields

    #region Constructors

    public ActivityDetailsPage()
    {
      // The layout is built here, so Content exists before the page is first shown.
      BuildLayout();
    }
    #endregion Constructors

    #region Layout

    private void BuildLayout()
    {
      var categoryLabel = new Label();
      // Binding paths are plain strings, so renaming a view-model property breaks them without a
      // compile error. The label just keeps its default empty text.
      categoryLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.CategoryName");

      var descriptionLabel = new Label();
      descriptionLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.Description");

      var startLabel = new Label();
      // No StringFormat or converter is set, so the raw value's default text form is shown.
      startLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.StartDateTime");

      var durationLabel = new Label();
      durationLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.DurationMinutes");

      var gymLabel = new Label();
      gymLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.Gym.Name");

      var studioLabel = new Label();
      studioLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.Studio");

      var instructorLabel = new Label();
      instructorLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.InstructorName");

      var addToCalendarButton = new Button();
      addToCalendarButton.SetBinding(Button.CommandProperty, "AddToCalendarAction");

      var availableSpacesLabel = new Label();
      availableSpacesLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.AvailableSpaces");

      var bookingStatusLabel = new Label();
      bookingStatusLabel.SetBinding(Label.TextProperty, "CurrentActivity.Availability.BookingStatus");
      // The text and the visibility come from different properties, so the label can be visible
      // while its status text is null.
      bookingStatusLabel.SetBinding(IsVisibleProperty, "HasNoSpacesAvailable");

      var waitingListCountLabel = new Label();
      waitingListCountLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.WaitingListCount");

      var availableWaitingListSpacesLabel = new Label();
      availableWaitingListSpacesLabel.SetBinding(Label.TextProperty, "CurrentActivity.ScheduledActivity.AvailableWaitingListSpaces");

      var waitingListLayout = new StackLayout
      {
        Children = { waitingListCountLabel, availableWaitingListSpacesLabel }
      };
      // This layout sits inside fullyBookedLayout, so it shows only when IsActivityWaitingListOpen
      // and IsActivityFullyBooked are both true.
      waitingListLayout.SetBinding(IsVisibleProperty, "IsActivityWaitingListOpen");

      var fullyBookedLayout = new StackLayout
      {
        Children = { waitingListLayout }
      };
      fullyBookedLayout.SetBinding(IsVisibleProperty, "IsActivityFullyBooked");

      var sanctionView = new ContentView();
      sanctionView.SetBinding(IsVisibleProperty, "IsSanctionCommunicationShown");

      var actionButton = new Button();
      // The button passes CurrentActivity itself to the command, so the command acts on whatever
      // activity is bound at tap time.
      actionButton.SetBinding(Button.CommandProperty, "ButtonActionCommand");
      actionButton.SetBinding(Button.CommandParameterProperty, "CurrentActivity");
      // While IsSanctionCommunicationShown is true the trigger forces IsEnabled to false. When it
      // turns false the setter is undone and IsEnabled returns to its prior value.
      var sanctionTrigger = new DataTrigger(typeof(Button))
      {
        Binding = new Binding("IsSanctionCommunicationShown"),
        Value = true
      };
      sanctionTrigger.Setters.Add(new Setter { Property = IsEnabledProperty, Value = false });
      actionButton.Triggers.Add(sanctionTrigger);

      var updatingIndicator = new ActivityIndicator();
      // Only IsRunning is bound, so the indicator keeps its place in the layout and just animates
      // while updating.
      updatingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsUpdatingActivity");

      // The order of Children is the top-to-bottom order on screen.
      ScrollView = new PgScrollView
      {
        Content = new StackLayout
        {
          Children =
          {
            categoryLabel,
            descriptionLabel,
            startLabel,
            durationLabel,
            gymLabel,
            studioLabel,
            instructorLabel,
            addToCalendarButton,
            availableSpacesLabel,
            bookingStatusLabel,
            fullyBookedLayout,
            sanctionView,
            actionButton,
            updatingIndicator
          }
        }
      };

      Content = ScrollView;
    }
    #endregion Layout
  }
}
