/*
 * Builds a fixed set of dashboard tile view models filled with sample data, so the page bound to
 * this view model can show each tile in several states side by side. The constructor does all the
 * work. It reads the current time once from the date provider. It then creates single tiles for
 * support and tips, next workout and bookings, and arrays of notification and gym busyness tiles.
 * Each tile is stored through a property whose setter raises a change notification only when the
 * new value differs from the stored one.
 */
using System.Collections.Generic;
using NodaTime;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Models;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Bookings;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.NextWorkout;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Developer.HomeTiles
{
    /// <summary>
    /// All six tile properties are public and raise change notifications, so the XAML page can bind
    /// to them; the values are assigned once, in the constructor.
    /// </summary>
    public class HomeTilesTestPageViewModel : ViewModelBase
    {
        #region Initialisation Related Code

        /// <summary>
        /// The date provider is used both for the booking's start time and by every busyness tile.
        /// The days-of-week factory goes only to the busyness tiles, and the cached resources
        /// client only to the next workout tile. The shared base services are passed to the base
        /// class and to every tile.
        /// </summary>
        public HomeTilesTestPageViewModel(ICachedResourcesClient cachedResourcesClient, IDateProvider dateProvider, IDaysOfWeekFactory daysOfWeekFactory, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            // Wraps the base class's DefaultBackAsync with HandledByPrismAsync and exposes the
            // result as BackCommand. This is the only command set up here.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);

            // Converts the provider's current instant into the provider's current time zone,
            // giving a NodaTime ZonedDateTime. The sample booking's start is therefore the moment
            // the view model was built, not a fixed date.
            var presentTime = dateProvider.GetCurrentDateTimeInstant().InZone(dateProvider.GetCurrentDateTimeZone());

            #region Tiles

            // The tile is built with null as its second dependency and gets three classic cards
            // that carry only a title. The first title is much longer than the other two.
            SupportAndTipsTile = new SupportAndTipsTileViewModel(baseViewModelServices, null)
            {
                Messages = new List<IContentCard>
                {
                    new ClassicCardModel
                    {
                        Title = "Sed quisque interdum volutpat aliquam."
                    },
                    new ClassicCardModel
                    {
                        Title = "Item Two"
                    },
                    new ClassicCardModel
                    {
                        Title = "Item Three"
                    }
                }
            };

            // The sample workout is week 1, position 1, with 12 exercises, 55 minutes and 400
            // average kilocalories. The cached resources client is the tile's third argument.
            NextWorkoutTile = new NextWorkoutTileViewModel(baseViewModelServices, null, cachedResourcesClient)
            {
                Workout = new WorkoutUI
                {
                    WeekNumber = 1,
                    Position = 1,
                    TotalExercises = 12,
                    DurationInMinutes = 55,
                    AverageKiloCalories = 400
                }
            };

            // The booking wraps one scheduled activity that has a name, the start time computed
            // above, and a gym with only a name set.
            BookingsTile = new BookingsTileViewModel(baseViewModelServices, null)
            {
                Booking = new MemberScheduledActivity
                {
                    ScheduledActivity = new ScheduledActivity
                    {
                        Name = "Doing the Rumba",
                        StartDateTime = presentTime,
                        Gym = new Gym
                        {
                            Name = "Manchester Market Street"
                        }
                    }
                }
            };

            // The array is typed as AppNotificationsTileViewModel but holds ten
            // GymNotificationTileViewModel instances, so the latter must derive from the former.
            // The first five cover the levels PositiveHigh, PositiveLow, NegativeHigh, NegativeLow
            // and Info, each with a Url. The last five repeat those levels in the same order
            // without one. As a result, every level is shown once with a link and once without.
            AppNotificationsTile = new AppNotificationsTileViewModel[]
            {
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    // Even the entries without a link are UrlMessage objects, whose Url is simply
                    // left unassigned.
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.PositiveHigh,
                        Text = "Positive High Notification with URL",
                        Url = "https://www.fitness-operator.example"
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.PositiveLow,
                        Text = "Positive Low Notification with URL",
                        Url = "https://www.fitness-operator.example"
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.NegativeHigh,
                        Text = "Negative High Notification with URL",
                        Url = "https://www.fitness-operator.example"
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.NegativeLow,
                        Text = "Negative Low Notification with URL",
                        Url = "https://www.fitness-operator.example"
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.Info,
                        Text = "Notification with URL",
                        Url = "https://www.fitness-operator.example"
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.PositiveHigh,
                        Text = "Positive High Notification",
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.PositiveLow,
                        Text = "Positive Low Notification",
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.NegativeHigh,
                        Text = "Negative High Notification",
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.NegativeLow,
                        Text = "Negative Low Notification",
                    }
                },
                new GymNotificationTileViewModel(null, baseViewModelServices)
                {
                    Notification = new UrlMessage
                    {
                        Level = MessageLevel.Info,
                        Text = "Notification",
                    }
                }
            };

            // A single accessibility object with an empty name and empty help text is created here
            // and handed to all seven busyness tiles.
            var accessibility = new AccessibilityInfo
            {
                Name = "",
                HelpText = ""
            };

            // Seven busyness tiles, each built with the date provider, the days-of-week factory
            // and base services, plus six null dependencies. The first three have DataAvailable,
            // an open gym and a capacity of 50, with 20, 0 and -1 people respectively. The fourth
            // is closed. The last three are open with the states NoConnection, NoData and
            // Refreshing. The last four never set capacity or people counts.
            GymBusynessTile = new GymBusynessTileViewModel[]
            {
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    // Only this first tile has HistoricDataAvailable set to true; every other tile
                    // sets it to false.
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.DataAvailable,
                    GymCapacity = 50,
                    PeopleInGym = 20,
                    HistoricDataAvailable = true,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.DataAvailable,
                    GymCapacity = 50,
                    PeopleInGym = 0,
                    HistoricDataAvailable = false,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.DataAvailable,
                    GymCapacity = 50,
                    PeopleInGym = -1,
                    HistoricDataAvailable = false,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = true,
                    CurrentGymDataState = PeopleInGymStates.DataAvailable,
                    HistoricDataAvailable = false,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.NoConnection,
                    HistoricDataAvailable = false,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.NoData,
                    HistoricDataAvailable = false,
                    DayText = _today
                },
                new GymBusynessTileViewModel(dateProvider, daysOfWeekFactory, null, null, null, null, null, null, baseViewModelServices)
                {
                    GymAttendanceAccessibility = accessibility,
                    GymClosed = false,
                    CurrentGymDataState = PeopleInGymStates.Refreshing,
                    HistoricDataAvailable = false,
                    DayText = _today
                }
            };

            #endregion Tiles
        }

        #endregion

        #region Properties

        /// <summary>
        /// Backing field for the support and tips tile.
        /// </summary>
        private SupportAndTipsTileViewModel _supportAndTipsTile;
        public SupportAndTipsTileViewModel SupportAndTipsTile
        {
            get => _supportAndTipsTile;
            set
            {
                // Skips both the store and the notification when the value is equal to the current
                // one, so the view is not re-rendered for a repeated assignment.
                if (Equals(_supportAndTipsTile, value))
                    return;
                _supportAndTipsTile = value;
                OnPropertyChanged();
            }
        }

        private NextWorkoutTileViewModel _nextWorkoutTile;
        public NextWorkoutTileViewModel NextWorkoutTile
        {
            get => _nextWorkoutTile;
            set
            {
                // Same guard as the other setters: an equal value returns before storing, so
                // OnPropertyChanged fires only for a real change.
                if (Equals(_nextWorkoutTile, value))
                    return;
                _nextWorkoutTile = value;
                OnPropertyChanged();
            }
        }

        private BookingsTileViewModel _bookingsTile;
        public BookingsTileViewModel BookingsTile
        {
            get => _bookingsTile;
            set
            {
                if (Equals(_bookingsTile, value))
                    return;
                _bookingsTile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Never assigned in the constructor. Unlike the other five properties, it is not filled
        /// with sample tiles here.
        /// </summary>
        private GymActivityTileViewModel[] _gymActivityTile;
        public GymActivityTileViewModel[] GymActivityTile
        {
            get => _gymActivityTile;
            set
            {
                // Reads the current value through the getter rather than the field, which gives
                // the same result. For arrays, Equals compares references, so a new array with
                // identical contents still counts as a change and raises a notification.
                if (Equals(GymActivityTile, value))
                    return;
                _gymActivityTile = value;
                OnPropertyChanged();
            }
        }

        private AppNotificationsTileViewModel[] _appNotificationsTile;
        public AppNotificationsTileViewModel[] AppNotificationsTile
        {
            get => _appNotificationsTile;
            set
            {
                // Reference comparison again: only assigning the same array instance is ignored.
                if (Equals(AppNotificationsTile, value))
                    return;
                _appNotificationsTile = value;
                OnPropertyChanged();
            }
        }

        private GymBusynessTileViewModel[] _gymBusynessTile;

        public GymBusynessTileViewModel[] GymBusynessTile
        {
            get => _gymBusynessTile;
            set
            {
                // As with the other array properties, replacing the array notifies bindings, but
                // changing an element inside the existing array does not pass through this setter.
                if (Equals(GymBusynessTile, value))
                    return;
                _gymBusynessTile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The attribute tags the field with the GymBusynessTileText category. The code shown here
        /// only reads the field, passing its value as DayText to each of the seven busyness tiles.
        /// </summary>
        [ResourceString(Category = "GymBusynessTileText")]
        private readonly string _today = null;

        #endregion
    }
}
