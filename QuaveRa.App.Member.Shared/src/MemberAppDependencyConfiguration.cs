/*
 * Registers the member app's object graph with an IRegisterAppDependencies registrar: the
 * AutoMapper mapper, pages with their view models, dashboard tiles and sub-tabs, API and cached
 * clients, feature switches, services, providers, actions, rules, factories, error handlers, and
 * the streak and cache types. A caller wraps the registrar in MemberAppDependencyConfiguration and
 * calls RegisterDependencies, which runs twenty private group methods in a fixed order. Most
 * groups pass interface and implementation types; the exceptions are the IMapper built in
 * RegisterMappers and two static Instance objects, which are handed over as ready objects. Where
 * one interface has several implementations, each is told apart by a string key, mostly the nameof
 * of its class. The two configuration singletons get initializers that run their builders, and the
 * alias usings pick one type wherever imported namespaces share a name.
 */
using System;
using AutoMapper;
using DryIoc;
using Xamarin.Forms;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Training.Api.Gateway.Clients;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Contracts.Providers;
using QuaveRa.App.Member.Contracts.Services;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.Achievements.Badges.Rules;
using QuaveRa.App.Member.Shared.Achievements.Badges.Services;
using QuaveRa.App.Member.Shared.Achievements.Badges.Views;
using QuaveRa.App.Member.Shared.Achievements.FeatureSwitches;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Builders;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Conditions;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Calculators.Milestones;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Factories;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Managers;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Pages;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Rules;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Services;
using QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.App.Member.Shared.Actions.MemberBlocked;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.AppModels.Diagnostics;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.GymSessions;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.AppModels.Questionnaire;
using QuaveRa.App.Member.Shared.AppModels.Shared;
using QuaveRa.App.Member.Shared.AppModels.Urls;
using QuaveRa.App.Member.Shared.AppUpgrade.Pages;
using QuaveRa.App.Member.Shared.AppUpgrade.Services;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Builders;
using QuaveRa.App.Member.Shared.Builders.AccessHours;
using QuaveRa.App.Member.Shared.Cache.New.Assistants;
using QuaveRa.App.Member.Shared.Cache.New.Managers;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Clients;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Configs;
using QuaveRa.App.Member.Shared.Configs.Builders;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Corporate.Culture.Providers;
using QuaveRa.App.Member.Shared.Corporate.Culture.Services;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Corporate.Services;
using QuaveRa.App.Member.Shared.Developer.Config;
using QuaveRa.App.Member.Shared.Developer.DeveloperMenuPage;
using QuaveRa.App.Member.Shared.Developer.Diagnostics;
using QuaveRa.App.Member.Shared.Developer.Errors;
using QuaveRa.App.Member.Shared.Developer.GymAccess;
using QuaveRa.App.Member.Shared.Developer.HomeTiles;
using QuaveRa.App.Member.Shared.Developer.Navigation;
using QuaveRa.App.Member.Shared.Developer.Popups;
using QuaveRa.App.Member.Shared.Developer.Styles;
using QuaveRa.App.Member.Shared.Developer.UserEvents;
using QuaveRa.App.Member.Shared.EquipmentGuides.CachedClient;
using QuaveRa.App.Member.Shared.EquipmentGuides.CategoryPage;
using QuaveRa.App.Member.Shared.EquipmentGuides.FeatureSwitches;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.App.Member.Shared.EquipmentGuides.Tiles;
using QuaveRa.App.Member.Shared.ErrorHandlers;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Handlers;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.ResponseProcessors;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;
using QuaveRa.App.Member.Shared.Factories.Popups;
using QuaveRa.App.Member.Shared.FeatureSwitchDefaults.Builders;
using QuaveRa.App.Member.Shared.Helpers.Activity;
using QuaveRa.App.Member.Shared.Helpers.AppVersion;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.DashboardTiles;
using QuaveRa.App.Member.Shared.Helpers.Dialog;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Helpers.Keyboard;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Helpers.Regex;
using QuaveRa.App.Member.Shared.Helpers.ServerMaintenance;
using QuaveRa.App.Member.Shared.Helpers.Sessions;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Mapping;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.PersonalTraining.CachedClient;
using QuaveRa.App.Member.Shared.PersonalTraining.FeatureSwitches;
using QuaveRa.App.Member.Shared.PersonalTraining.Models;
using QuaveRa.App.Member.Shared.PersonalTraining.Pages;
using QuaveRa.App.Member.Shared.PersonalTraining.PersonalTrainingPromoPage;
using QuaveRa.App.Member.Shared.PersonalTraining.TestPages;
using QuaveRa.App.Member.Shared.PersonalTraining.Tiles;
using QuaveRa.App.Member.Shared.PopupDialog;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.Errors;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Activity;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Bookings;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Braze;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.BringABuddy;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Feedback;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Guest;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Gym;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Health;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.HelpCentre;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.LiveChat;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Login;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.MemberBenefits;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Membership;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Messages;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Onboarding;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Other;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.PersonalTrainer;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.SocialMedia;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.Training;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Providers.JsonConfigProvider;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Providers.PremiumBenefits;
using QuaveRa.App.Member.Shared.Providers.PushNotifications;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Providers.WelcomeBenefits;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules;
using QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.AddViewRules;
using QuaveRa.App.Member.Shared.Rules.EmbeddedBrowser.RedirectRules;
using QuaveRa.App.Member.Shared.Services.ActivityFilters;
using QuaveRa.App.Member.Shared.Services.ActivityShortcut;
using QuaveRa.App.Member.Shared.Services.AppShortcuts;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Services.Bookings;
using QuaveRa.App.Member.Shared.Services.Buddies;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Member.Shared.Services.Dates;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.ErrorLogging;
using QuaveRa.App.Member.Shared.Services.Favourites;
using QuaveRa.App.Member.Shared.Services.Feedback;
using QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses;
using QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Services.Guest;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.Launch;
using QuaveRa.App.Member.Shared.Services.Launch.ThirdParty;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.MediaPlayers;
using QuaveRa.App.Member.Shared.Services.Member;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Services.Sessions;
using QuaveRa.App.Member.Shared.Services.System;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Services.Translation;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Services.XamarinEssentialsWrapper;
using QuaveRa.App.Member.Shared.Snackbars;
using QuaveRa.App.Member.Shared.States;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Activity.Summary;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByCategory;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByClass;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByGym;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByInstructor;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByTime;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites;
using QuaveRa.App.Member.Shared.Views.Bookings.Booked;
using QuaveRa.App.Member.Shared.Views.Bookings.GymSlots;
using QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter;
using QuaveRa.App.Member.Shared.Views.Bookings.InductionBookings;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Diagnostics;
using QuaveRa.App.Member.Shared.Views.DigitalClasses;
using QuaveRa.App.Member.Shared.Views.Favourites;
using QuaveRa.App.Member.Shared.Views.Filters.ClassVideo;
using QuaveRa.App.Member.Shared.Views.Filters.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Views.HomeWorkout;
using QuaveRa.App.Member.Shared.Views.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Views.LayoutGridConfigPage;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.App.Member.Shared.Views.Member.Account.BringAFriend;
using QuaveRa.App.Member.Shared.Views.Member.Account.GymList;
using QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership;
using QuaveRa.App.Member.Shared.Views.Member.Account.Inbox;
using QuaveRa.App.Member.Shared.Views.Member.Account.LeavingQuaveRa;
using QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails;
using QuaveRa.App.Member.Shared.Views.Member.Account.PremiumBenefits;
using QuaveRa.App.Member.Shared.Views.Member.Account.Profile;
using QuaveRa.App.Member.Shared.Views.Member.AppPreferences;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AchievementBadge;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Bookings;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeHero;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.BrazeNotification;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreActivities;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreRecipes;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Guest;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymEntry;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymSelector;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.NextWorkout;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Nutrition;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.PersonalTrainer;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartDirectDebit;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartMembership;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.SupportAndTips;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Workouts;
using QuaveRa.App.Member.Shared.Views.Member.Feedback;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;
using QuaveRa.App.Member.Shared.Views.Navigation.Browser;
using QuaveRa.App.Member.Shared.Views.Navigation.NoData;
using QuaveRa.App.Member.Shared.Views.Navigation.Page;
using QuaveRa.App.Member.Shared.Views.Navigation.Tabs;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Onboarding.Survey;
using QuaveRa.App.Member.Shared.Views.PushNotifications.PushNotificationOptInPage;
using QuaveRa.App.Member.Shared.Views.Sessions;
using QuaveRa.App.Member.Shared.Views.Sessions.FAQs;
using QuaveRa.App.Member.Shared.Views.Sessions.History;
using QuaveRa.App.Member.Shared.Views.Sessions.Overview;
using QuaveRa.App.Member.Shared.Views.Test;
using QuaveRa.App.Member.Shared.Views.ThankYou;
using QuaveRa.App.Member.Shared.Views.Training;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.AboutYou;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.NoConnection;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SetFrequency;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SetGoal;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SubTab;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout;
using QuaveRa.App.Member.Shared.Views.Welcome.BlockedMember;
using QuaveRa.App.Member.Shared.Views.Welcome.BrandPromo;
using QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage;
using QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin;
using QuaveRa.App.Member.Shared.Views.Welcome.InitialLoad;
using QuaveRa.App.Member.Shared.Views.Welcome.JoinOrRestart;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.LoginOrGuest;
using QuaveRa.App.Member.Shared.Views.Welcome.TryFreeOrDayPass;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.App.Member.Shared.Views.WorkoutVideo;
using QuaveRa.Api.Gateway.Providers;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Providers;
using ContentView = Xamarin.Forms.ContentView;
using IAppConfiguration = QuaveRa.App.Common.Configs.IAppConfiguration;
using IMD5HashProvider = QuaveRa.Common.Contracts.IMD5HashProvider;
using IUrlWithCampaignBuilder = QuaveRa.App.Member.Shared.Builders.IUrlWithCampaignBuilder;
using TranslationService = QuaveRa.App.Member.Shared.Corporate.Culture.Services.TranslationService;
using ErrorTagKeyProvider = QuaveRa.App.Member.Shared.Providers.Errors.ErrorTagKeyProvider;
using IUrlProvider = QuaveRa.App.Member.Shared.Providers.Urls.IUrlProvider;
using ICachesResetService = QuaveRa.App.Member.Shared.Services.Cache.ICachesResetService;
using IFeedbackService = QuaveRa.App.Member.Shared.Services.Feedback.IFeedbackService;
using ISocialMediaFeedbackService = QuaveRa.App.Member.Shared.Services.Feedback.ISocialMediaFeedbackService;
using ThirdPartyLauncherService = QuaveRa.App.Member.Shared.Services.Launch.ThirdPartyLauncherService;
using ILoginService = QuaveRa.App.Member.Shared.Services.Login.ILoginService;
using ILogoutService = QuaveRa.App.Member.Shared.Services.Login.ILogoutService;
using IQrCodeService = QuaveRa.App.Member.Shared.Services.Member.IQrCodeService;
using IRestartMembershipService = QuaveRa.App.Member.Shared.Services.Membership.IRestartMembershipService;
using ITabNavigationService = QuaveRa.App.Member.Shared.Services.Navigation.ITabNavigationService;
using IViewModelBaseServices = QuaveRa.App.Member.Shared.Views.IViewModelBaseServices;
namespace QuaveRa.App.Member.Shared
{
    /// <summary>
    /// Holds no state besides the registrar it writes to. All of its work is done through the
    /// registrar's Register, RegisterSingleton, RegisterInstance, RegisterMany,
    /// RegisterManySingleton, RegisterInitializer, RegisterForNavigation, RegisterContentView and
    /// RegisterSubTab calls, made from RegisterDependencies and the private groups it calls.
    /// </summary>
    public class MemberAppDependencyConfiguration
    {
        /// <summary>
        /// The registrar every group writes to. It is set once in the constructor and never
        /// reassigned, so every registration lands on the object the caller passed in. Nothing
        /// checks it for null; a null registrar surfaces as a NullReferenceException from the first
        /// registration call in RegisterMappers, after MapperProvider.GetMapper has already run.
        /// </summary>
        private readonly IRegisterAppDependencies _dependencyRegistrar;

        /// <summary>
        /// Only stores the registrar. Nothing is registered until RegisterDependencies is called,
        /// so creating this object has no effect on the container by itself.
        /// </summary>
        public MemberAppDependencyConfiguration(IRegisterAppDependencies dependencyRegistrar)
        {
            _dependencyRegistrar = dependencyRegistrar;
        }
        /// <summary>
        /// Calls the groups in the order listed; the private methods are called from nowhere else
        /// in this class, so a new group has to be added to this list to take effect. An exception
        /// thrown by any group, including the eager GetMapper call in the first one, stops the
        /// sequence, and the groups after it are never registered. The initializer lambdas in
        /// RegisterConfigurations only run later, when their services are resolved, so
        /// RegisterBuilders running earlier is not what makes the builders available to them.
        /// </summary>
        public void RegisterDependencies()
        {
            RegisterMappers();
            RegisterBuilders();
            RegisterConfigurations();
            RegisterPages();
            RegisterSubTabs();
            RegisterDashboardTiles();
            RegisterCachedClients();
            RegisterAssistants();
            RegisterHelpers();
            RegisterFeatureSwitches();
            RegisterServices();
            RegisterProviders();
            RegisterActions();
            RegisterRules();
            RegisterFactories();
            RegisterManagers();
            RegisterErrorHandlers();
            RegisterStates();
            // The streak group registers two navigation pages as well as streak services, so
            // navigation pairs are not confined to RegisterPages.
            RegisterDependenciesForStreaks();
            RegisterDependenciesForCache();
        }

        /// <summary>
        /// Builds one IMapper from the root MappingConfiguration plus one mapping configuration per
        /// feature area, and registers that object as an instance. The GetMapper call is evaluated
        /// while this method runs, so whatever work it does happens during RegisterDependencies
        /// rather than on first use, and an exception from it stops every later group from
        /// registering. A new area's mapping configuration must be added to this argument list;
        /// otherwise the mapper handed to consumers never receives it.
        /// </summary>
        private void RegisterMappers()
        {
            // Registered with typeof(IMapper) and the already built object, so every consumer that
            // asks the container for IMapper gets this same mapper, not one created per
            // resolution.
            _dependencyRegistrar.RegisterInstance(typeof(IMapper), MapperProvider.GetMapper(new MappingConfiguration(),
                                                                                            new BookingsMappingConfig(),
                                                                                            new BuddiesMappingConfig(),
                                                                                            new DiagnosticsMappingConfig(),
                                                                                            new EquipmentGuidesMappingConfig(),
                                                                                            new GymMappingConfig(),
                                                                                            new GymSessionsMappingConfig(),
                                                                                            new GuestMappingConfig(),
                                                                                            new MemberMappingConfig(),
                                                                                            new MessagesMappingConfig(),
                                                                                            new MembershipMappingConfig(),
                                                                                            new PersonalTrainingMappingConfig(),
                                                                                            new QuestionnaireMappingConfig(),
                                                                                            new SharedMappingConfig(),
                                                                                            new UrlsMappingConfig()));
        }

        /// <summary>
        /// Supplies the builders that the initializers in RegisterConfigurations resolve through
        /// Func factories. IAppConfigurationBuilder and IFeatureSwitchDefaultsBuilder must stay
        /// registered; otherwise those initializers cannot resolve their factories and resolving
        /// IAppConfiguration or IFeatureSwitchDefaults fails. AccessHoursBuilder is unrelated to
        /// them and uses plain Register, while the two configuration builders use
        /// RegisterSingleton.
        /// </summary>
        private void RegisterBuilders()
        {
            _dependencyRegistrar.RegisterSingleton<IAppConfigurationBuilder, AppConfigurationBuilder>();
            _dependencyRegistrar.RegisterSingleton<IFeatureSwitchDefaultsBuilder, FeatureSwitchDefaultsBuilder>();
            _dependencyRegistrar.Register<IAccessHoursBuilder, AccessHoursBuilder>();
        }
        /// <summary>
        /// Registers the two configuration objects as singletons and attaches an initializer to
        /// each. The lambdas are only stored at this point. Their bodies run when the container
        /// hands out the service, and the builder registrations from RegisterBuilders are looked up
        /// at that moment.
        /// </summary>
        private void RegisterConfigurations()
        {
            _dependencyRegistrar.RegisterSingleton<IAppConfiguration, AppConfiguration>();
            // Qualified because a namespace QuaveRa.App.Member.Shared.FeatureSwitchDefaults also
            // exists. Read from this file's namespace, FeatureSwitchDefaults.FeatureSwitchDefaults
            // names the class inside that namespace rather than the namespace itself.
            _dependencyRegistrar.RegisterSingleton<IFeatureSwitchDefaults, FeatureSwitchDefaults.FeatureSwitchDefaults>();

            // this registration ensures the lazy initialisation of the configuration so that it is
            // ready to go when the app needs to get values
            _dependencyRegistrar.RegisterInitializer<IAppConfiguration>((service, resolver) =>
            {
                // Resolves a factory delegate instead of the builder itself. With DryIoc, calling
                // a Func<TArg, TService> supplies the argument to the constructor parameter of
                // matching type, so the builder receives the configuration instance being
                // initialised. It therefore does not work on a second configuration resolved from
                // the container.
                var builder = resolver.Resolve<Func<IAppConfiguration, IAppConfigurationBuilder>>();
                // builder(service) binds the builder to the object the container is handing out,
                // so whatever Build writes lands in the instance the consumer receives.
                var configurationBuilder = builder(service);
                // Build is what fills the configuration. If it throws, the exception comes out of
                // whichever resolution triggered the initializer, so the first consumer of
                // IAppConfiguration is where a configuration failure shows up.
                configurationBuilder.Build();
            });

            // Same pattern for the feature switch defaults. The instance being initialised goes
            // into its builder through the resolved Func, and Build runs inside the initializer,
            // before the resolving code gets the object.
            _dependencyRegistrar.RegisterInitializer<IFeatureSwitchDefaults>((service, resolver) =>
            {
                var builder = resolver.Resolve<Func<IFeatureSwitchDefaults, IFeatureSwitchDefaultsBuilder>>();
                var featureSwitchDefaultsBuilder = builder(service);
                featureSwitchDefaultsBuilder.Build();
            });
        }
        /// <summary>
        /// Cached and plain API clients, every one registered through RegisterSingleton, so any
        /// state held inside one of them is shared by all consumers of that interface for the life
        /// of the container. Moving one of them to plain Register would end that sharing for that
        /// client.
        /// </summary>
        private void RegisterCachedClients()
        {
            _dependencyRegistrar.RegisterSingleton<ICachedHelpClient, CachedHelpClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedTrainingPlansClient, CachedTrainingPlansClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedVideosClient, CachedVideosClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedResourcesClient, CachedResourcesClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedBodyPartsClient, CachedBodyPartsClient>();

            // The equipment guides and personal training cached clients come from their feature
            // folders rather than the shared CachedClients namespace. Both are registered with the
            // same singleton lifetime as the rest, and so is ILocalUrlClient.
            _dependencyRegistrar.RegisterSingleton<ICachedEquipmentGuidesClient, CachedEquipmentGuidesClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedPersonalTrainingClient, CachedPersonalTrainingClient>();
            _dependencyRegistrar.RegisterSingleton<ILocalUrlClient, LocalUrlClient>();

            // The cached clients from CachedBookingClient to CachedDiagnosticsClient are each a
            // one-to-one singleton mapping. Replacing an implementation on one of these lines
            // changes what every consumer of that interface receives.
            _dependencyRegistrar.RegisterSingleton<ICachedBookingClient, CachedBookingClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedBuddiesClient, CachedBuddiesClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedUrlV2Client, CachedUrlV2Client>();
            _dependencyRegistrar.RegisterSingleton<ICachedGymsClient, CachedGymsClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedGymSessionsClient, CachedGymSessionsClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedMemberClient, CachedMemberClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedMessagesClient, CachedMessagesClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedDiagnosticsClient, CachedDiagnosticsClient>();

            // FeedbackClient and GuestClient carry no Cached prefix but are registered in this
            // group under the same singleton lifetime as the cached clients around them.
            _dependencyRegistrar.RegisterSingleton<IFeedbackClient, FeedbackClient>();
            _dependencyRegistrar.RegisterSingleton<IGuestClient, GuestClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedQuestionnaireClient, CachedQuestionnaireClient>();
            _dependencyRegistrar.RegisterSingleton<ICachedMembershipClient, CachedMembershipClient>();
        }

        /// <summary>
        /// ITrainingState is registered through RegisterSingleton, so every consumer that takes it
        /// from the container shares one state object. ITrainingStateManager uses plain Register,
        /// so it does not get that single-instance registration.
        /// </summary>
        private void RegisterStates()
        {
            _dependencyRegistrar.RegisterSingleton<ITrainingState, TrainingState>();
            _dependencyRegistrar.Register<ITrainingStateManager, TrainingStateManager>();
        }

        /// <summary>
        /// Three of these assistants are singletons, so each consumer shares one
        /// OfflineCacheAssistant, MemoryCacheAssistant and TokenRefreshAssistant. Switching one to
        /// plain Register would stop that sharing, so whatever the assistant holds in its fields
        /// would no longer be common to its consumers.
        /// </summary>
        private void RegisterAssistants()
        {
            _dependencyRegistrar.RegisterSingleton<IOfflineCacheAssistant, OfflineCacheAssistant>();
            _dependencyRegistrar.RegisterSingleton<IMemoryCacheAssistant, MemoryCacheAssistant>();
            _dependencyRegistrar.RegisterSingleton<ITokenRefreshAssistant, TokenRefreshAssistant>();
            // TrackingAssistant is the only assistant in this group registered with plain Register
            // rather than RegisterSingleton.
            _dependencyRegistrar.Register<ITrackingAssistant, TrackingAssistant>();
        }

        /// <summary>
        /// Each RegisterForNavigation call with two type arguments pairs a page with the view model
        /// named next to it, so renaming or replacing either class means editing its pair here.
        /// Production pages, developer pages and test pages are all registered in this method.
        /// Nothing here checks a feature switch or build setting before any of the calls.
        /// </summary>
        private void RegisterPages()
        {
            // The snackbar and popup dialog pages come first. They are separate from
            // IPopupDialogService and the popup request rules, which are registered in
            // RegisterServices and RegisterFactories.
            _dependencyRegistrar.RegisterForNavigation<SnackbarPage, SnackbarPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PopupDialogPage, PopupDialogPageViewModel>();

            // The milestone, preliminary and preliminary first-visit streak pages are paired here.
            // The popup request rules registered in RegisterFactories carry the matching names:
            // StreakMilestonePopupRequestRule, PreliminaryStreakPopupRequestRule and
            // FirstVisitBadgePreliminaryStreakPopupRequestRule.
            _dependencyRegistrar.RegisterForNavigation<StreaksMilestonePage, StreaksMilestonePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PreliminaryStreakPage, PreliminaryStreakPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PreliminaryFirstVisitStreakPage, PreliminaryFirstVisitStreakPageViewModel>();

            // Style, dialog, snackbar, home tile and personal trainer profile test pages are
            // registered without any condition. They therefore share the registrar with the
            // production pages in every run of this method.
            _dependencyRegistrar.RegisterForNavigation<ButtonStylesTestPage, ButtonStylesTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<FontStylesTestPage, FontStylesTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PersonalTrainerProfileTestPage, PersonalTrainerProfileTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<DialogTestPage, DialogTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<SnackbarTestPage, SnackbarTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<HomeTilesTestPage, HomeTilesTestPageViewModel>();
            // Diagnostics, cache export, settings export, authentication and culture pages share
            // this block; each has its own view model type.
            _dependencyRegistrar.RegisterForNavigation<DiagnosticsPage, DiagnosticsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<CacheExportPage, CacheExportPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<SettingsExportPage, SettingsExportPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<AuthenticationTestPage, AuthenticationTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<CultureTestPage, CultureTestPageViewModel>();

            // The streak tile and streak modal test pages sit here. RegisterDependenciesForStreaks
            // also registers navigation pages for streak testing.
            _dependencyRegistrar.RegisterForNavigation<StreaksTileTestPage, StreaksTileTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<StreaksModalsTestPage, StreaksModalsTestPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<PersonalTrainerListTestPage, PersonalTrainerListTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<HeadersTestPage, HeadersTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TestPage, TestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<LayoutGridConfigPage, LayoutGridConfigPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ExceptionsTestPage, ExceptionsTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PopupDialogTestPage, PopupDialogTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<DeepLinksTestPage, DeepLinksTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<StreaksProgressControlPage, StreaksProgressControlPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<UserEventsTestPage, UserEventsTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GymAccessQrCodePinTestPage, GymAccessQrCodePinTestPageViewModel>();

            // TabRoot and BrowserPage are paired with their own view models. The browser rules
            // registered in RegisterRules are separate registrations keyed by class name and are
            // not tied to this pairing.
            _dependencyRegistrar.RegisterForNavigation<TabRoot, TabRootViewModel>();
            _dependencyRegistrar.RegisterForNavigation<BrowserPage, BrowserPageViewModel>();

            // The developer menu page is registered with its view model like any production page.
            _dependencyRegistrar.RegisterForNavigation<DeveloperMenuPage, DeveloperMenuPageViewModel>();

            // Welcome, login, join or restart, and login or guest pages each have their own view
            // model. MemberLoginPage and RestartMembershipLoginPage are distinct pairs, not one
            // page with two modes.
            _dependencyRegistrar.RegisterForNavigation<WelcomePage, WelcomePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<MemberLoginPage, MemberLoginPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<JoinOrRestartPage, JoinOrRestartPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<LoginOrGuestPage, LoginOrGuestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<RestartMembershipLoginPage, RestartMembershipLoginPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<NoDataPage, NoDataPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<FeedbackPage, FeedbackPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<FeedbackCategoryPage, FeedbackCategoryPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GymMembershipPage, GymMembershipPageViewModel>();
            // MandatoryUpgradePage is paired here. IMandatoryUpgradeService is registered as a
            // singleton at the end of RegisterServices.
            _dependencyRegistrar.RegisterForNavigation<MandatoryUpgradePage, MandatoryUpgradePageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<FeatureSwitchTestPage, FeatureSwitchTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<BrandGroupTranslationTestPage, BrandGroupTranslationTestPageViewModel>();

            // NavigationPage and PgNavigationPage are the only calls in this method with a single
            // type argument and no view model type.
            _dependencyRegistrar.RegisterForNavigation<NavigationPage>();
            _dependencyRegistrar.RegisterForNavigation<PgNavigationPage>();

            // The guest pages are paired here. The guest join service and data provider are
            // registered in RegisterServices and RegisterProviders.
            _dependencyRegistrar.RegisterForNavigation<GuestPersonalDetailsPage, GuestPersonalDetailsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GuestEmailInUsePage, GuestEmailInUsePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GuestCreateMemberPage, GuestCreateMemberPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TryFreeOrDayPassPage, TryFreeOrDayPassPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<ActivitySearchFavouritesPage, ActivitySearchFavouritesPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityDetailsPage, ActivityDetailsPageViewModel>();

            // Each activity filter criterion (gym, time, activity, instructor and category) has
            // its own page and view model, plus the top-level ActivityFilterPage.
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterPage, ActivityFilterPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterByGymPage, ActivityFilterByGymPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterByTimePage, ActivityFilterByTimePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterByActivityPage, ActivityFilterByActivityPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterByInstructorPage, ActivityFilterByInstructorPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ActivityFilterByCategoryPage, ActivityFilterByCategoryPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<GymSlotFilterPage, GymSlotFilterPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<DigitalClassesPage, DigitalClassesPageViewModel>();

            // Three video player pages are registered, each with its own view model. Nothing in
            // this method chooses between them, so all three stay available to navigation.
            _dependencyRegistrar.RegisterForNavigation<VlcWorkoutVideoPage, VlcWorkoutVideoPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PgVideoPlayerPage, PgVideoPlayerPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<XamarinMediaManagerPage, XamarinMediaManagerPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<ClassVideoFilterPage, ClassVideoFilterPageViewModel>();

            // InitialLoadPage is paired here like the other welcome pages.
            _dependencyRegistrar.RegisterForNavigation<InitialLoadPage, InitialLoadPageViewModel>();
            
            // BlockedMemberPage is paired here; the keyed IMemberBlockedAction implementations it
            // may relate to are registered separately in RegisterActions.
            _dependencyRegistrar.RegisterForNavigation<BlockedMemberPage, BlockedMemberPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<BrandSelectorPage, BrandSelectorPageViewModel>();

            // HomeTabPageViewModel is also the owner type in RegisterDashboardTile's
            // RegisterContentView call. Every tile registered in RegisterDashboardTiles is
            // therefore attached to this view model rather than given a page of its own.
            _dependencyRegistrar.RegisterForNavigation<HomeTabPage, HomeTabPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GymInfoConfigPage, GymInfoConfigPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<AppPreferencesPage, AppPreferencesPageViewModel>();

            // Member account pages, from the account page to the gym entry explanation page, each
            // get their own pair.
            _dependencyRegistrar.RegisterForNavigation<MemberAccountPage, MemberAccountPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<MemberPinPage, MemberPinPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GymEntryQrCodePage, GymEntryQrCodePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<MemberGymListPage, MemberGymListPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PremiumBenefitsPage, PremiumBenefitsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<LeavingQuaveRaPage, LeavingQuaveRaPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PersonalDetailsPage, PersonalDetailsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<BringABuddyPage, BringABuddyPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<InboxPage, InboxPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<GymEntryExplanationPage, GymEntryExplanationPageViewModel>();

            // SessionsTabPage is paired here. The sessions overview sub-tab view is registered
            // separately in RegisterSubTabs.
            _dependencyRegistrar.RegisterForNavigation<SessionsTabPage, SessionsTabPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<SessionsHistoryPage, SessionsHistoryPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<SessionsHistoryFAQPage, SessionsHistoryFAQPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<SessionSummaryPage, SessionSummaryPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<ThankYouUpgradePage, ThankYouUpgradePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<ThankYouPlusUpgradePage, ThankYouPlusUpgradePageViewModel>();

            // The training plan exercise, settings, workout and no-connection pages are paired one
            // by one.
            _dependencyRegistrar.RegisterForNavigation<TrainingPlansExercisePage, TrainingPlansExercisePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TrainingPlansSettingsPage, TrainingPlansSettingsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TrainingPlansWorkoutPage, TrainingPlansWorkoutPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TrainingPlansNoConnectionPage, TrainingPlansNoConnectionPageViewModel>();

            // TrainingTabPage is paired here, and the training-related sub-tab views are
            // registered in RegisterSubTabs.
            _dependencyRegistrar.RegisterForNavigation<TrainingTabPage, TrainingTabPageViewModel>();

            // The about-you, set-frequency and set-goal pages each have their own view model.
            _dependencyRegistrar.RegisterForNavigation<TrainingAboutYouPage, TrainingAboutYouPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TrainingSetFrequencyPage, TrainingSetFrequencyPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<TrainingSetGoalPage, TrainingSetGoalPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<IndividualWorkoutsPage, IndividualWorkoutsPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<IndividualWorkoutsFilterPage, IndividualWorkoutsFilterPageViewModel>();

            // BookingsTabPage is paired here. The activities, gym slots and booked sub-tab views
            // are registered in RegisterSubTabs.
            _dependencyRegistrar.RegisterForNavigation<BookingsTabPage, BookingsTabPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<GymSlotBookingPage, GymSlotBookingPageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<InductionBookingsPage, InductionBookingsPageViewModel>();

            // The push notification opt-in, onboarding survey and blank survey pages are paired
            // here.
            _dependencyRegistrar.RegisterForNavigation<PushNotificationOptInPage, PushNotificationOptInPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<OnboardingSurveyPage, OnboardingSurveyPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<BlankSurveyPage, BlankSurveyPageViewModel>();


            // ProfilePage and AchievementBadgePage are paired here. The achievement badge tile is
            // registered in RegisterDashboardTiles and the badges sub-tab in RegisterSubTabs.
            _dependencyRegistrar.RegisterForNavigation<ProfilePage, ProfilePageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<AchievementBadgePage, AchievementBadgePageViewModel>();

            _dependencyRegistrar.RegisterForNavigation<BrandPromoPage, BrandPromoPageViewModel>();
            
            // Favourites, equipment category, personal trainer list and details, and personal
            // training promo pages close the list.
            _dependencyRegistrar.RegisterForNavigation<FavouritesPage, FavouritesPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<EquipmentCategoryPage, EquipmentCategoryPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PersonalTrainerListPage, PersonalTrainerListPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PersonalTrainerDetailsPage, PersonalTrainerDetailsPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<PersonalTrainingPromoPage, PersonalTrainingPromoPageViewModel>();
        }

        /// <summary>
        /// Registers each dashboard tile through RegisterDashboardTile, which attaches the tile's
        /// view and view model to HomeTabPageViewModel and registers its visibility rule keyed by
        /// the rule's class name. The grouping comments only organise the list, and every call uses
        /// the same argument pattern. A new tile needs one call here with its view, view model and
        /// rule types and the nameof of its rule.
        /// </summary>
        private void RegisterDashboardTiles()
        {
            //Default Content
            RegisterDashboardTile<DigitalClassesTile, DigitalClassesTileViewModel, DigitalClassesTileVisibilityRule>(nameof(DigitalClassesTileVisibilityRule));
            // For GymActivityTile, the helper attaches GymActivityTile and
            // GymActivityTileViewModel to HomeTabPageViewModel. It also registers
            // GymActivityTileVisibilityRule as an ITileVisibilityRule under the key
            // "GymActivityTileVisibilityRule", which is the string nameof yields here.
            RegisterDashboardTile<GymActivityTile, GymActivityTileViewModel, GymActivityTileVisibilityRule>(nameof(GymActivityTileVisibilityRule));
            // nameof yields the bare class name, without a namespace, at compile time. Renaming a
            // rule class therefore changes its key automatically, but any code that looks a rule
            // up with a hand-written string would have to change with it.
            RegisterDashboardTile<UpgradeToPremiumTile, UpgradeToPremiumTileViewModel, UpgradeToPremiumTileVisibilityRule>(nameof(UpgradeToPremiumTileVisibilityRule));
            RegisterDashboardTile<UpgradeToStandardTile, UpgradeToStandardTileViewModel, UpgradeToStandardTileVisibilityRule>(nameof(UpgradeToStandardTileVisibilityRule));
            RegisterDashboardTile<GymBusynessTile, GymBusynessTileViewModel, GymBusynessTileVisibilityRule>(nameof(GymBusynessTileVisibilityRule));
            RegisterDashboardTile<BringABuddyTile, BringABuddyTileViewModel, BringABuddyTileVisibilityRule>(nameof(BringABuddyTileVisibilityRule));
            RegisterDashboardTile<DayPassUpgradeTile, DayPassUpgradeTileViewModel, DayPassUpgradeTileVisibilityRule>(nameof(DayPassUpgradeTileVisibilityRule));
            RegisterDashboardTile<DelayedStartEquipmentTile, DelayedStartEquipmentTileViewModel, DelayedStartEquipmentTileVisibilityRule>(nameof(DelayedStartEquipmentTileVisibilityRule));
            RegisterDashboardTile<FeedbackTile, FeedbackTileViewModel, FeedbackTileVisibilityRule>(nameof(FeedbackTileVisibilityRule));
            RegisterDashboardTile<NextWorkoutTile, NextWorkoutTileViewModel, NextWorkoutTileVisibilityRule>(nameof(NextWorkoutTileVisibilityRule));
            RegisterDashboardTile<PinRevealTile, PinRevealTileViewModel, PinRevealTileVisibilityRule>(nameof(PinRevealTileVisibilityRule));
            RegisterDashboardTile<PreJoinEquipmentTile, PreJoinEquipmentTileViewModel, PreJoinEquipmentTileVisibilityRule>(nameof(PreJoinEquipmentTileVisibilityRule));
            RegisterDashboardTile<RestartDirectDebitTile, RestartDirectDebitTileViewModel, RestartDirectDebitTileVisibilityRule>(nameof(RestartDirectDebitTileVisibilityRule));
            RegisterDashboardTile<RestartMembershipTile, RestartMembershipTileViewModel, RestartMembershipTileVisibilityRule>(nameof(RestartMembershipTileVisibilityRule));
            RegisterDashboardTile<TrainingTile, TrainingTileViewModel, TrainingTileVisibilityRule>(nameof(TrainingTileVisibilityRule));
            RegisterDashboardTile<UnfreezeTile, UnfreezeTileViewModel, UnfreezeTileVisibilityRule>(nameof(UnfreezeTileVisibilityRule));
            RegisterDashboardTile<BookingsTile, BookingsTileViewModel, BookingsTileVisibilityRule>(nameof(BookingsTileVisibilityRule));
            RegisterDashboardTile<GlobalNotificationTile, GlobalNotificationTileViewModel, GlobalNotificationTileVisibilityRule>(nameof(GlobalNotificationTileVisibilityRule));
            RegisterDashboardTile<GymNotificationTile, GymNotificationTileViewModel, GymNotificationTileVisibilityRule>(nameof(GymNotificationTileVisibilityRule));
            // The app upgrade notification tile is registered like the other tiles. The app
            // version helper it may show data from is registered separately in RegisterHelpers.
            RegisterDashboardTile<AppUpgradeNotificationTile, AppUpgradeNotificationTileViewModel, AppUpgradeNotificationTileVisibilityRule>(nameof(AppUpgradeNotificationTileVisibilityRule));
            RegisterDashboardTile<MemberBenefitsTile, MemberBenefitsTileViewModel, MemberBenefitsTileVisibilityRule>(nameof(MemberBenefitsTileVisibilityRule));
            // The six Braze tiles from BrazeGymTile to BrazeHealthHeroTile each have their own
            // view, view model and rule types. That gives each a separate key even though the
            // names follow one pattern.
            RegisterDashboardTile<BrazeGymTile, BrazeGymTileViewModel, BrazeGymTileVisibilityRule>(nameof(BrazeGymTileVisibilityRule));
            RegisterDashboardTile<BrazeMemberTile, BrazeMemberTileViewModel, BrazeMemberTileVisibilityRule>(nameof(BrazeMemberTileVisibilityRule));
            RegisterDashboardTile<BrazeNotificationTile, BrazeNotificationTileViewModel, BrazeNotificationTileVisibilityRule>(nameof(BrazeNotificationTileVisibilityRule));
            RegisterDashboardTile<BrazeGymHeroTile, BrazeGymHeroTileViewModel, BrazeGymHeroTileVisibilityRule>(nameof(BrazeGymHeroTileVisibilityRule));
            RegisterDashboardTile<BrazeMemberHeroTile, BrazeMemberHeroTileViewModel, BrazeMemberHeroTileVisibilityRule>(nameof(BrazeMemberHeroTileVisibilityRule));
            RegisterDashboardTile<BrazeHealthHeroTile, BrazeHealthHeroTileViewModel, BrazeHealthHeroTileVisibilityRule>(nameof(BrazeHealthHeroTileVisibilityRule));
            RegisterDashboardTile<GuestTile, GuestTileViewModel, GuestTileVisibilityRule>(nameof(GuestTileVisibilityRule));
            RegisterDashboardTile<GymInfoTile, GymInfoTileViewModel, GymInfoTileVisibilityRule>(nameof(GymInfoTileVisibilityRule));
            RegisterDashboardTile<GymSelectorTile, GymSelectorTileViewModel, GymSelectorTileVisibilityRule>(nameof(GymSelectorTileVisibilityRule));
            RegisterDashboardTile<OnboardingBookInductionTile, OnboardingBookInductionTileViewModel, OnboardingBookInductionTileVisibilityRule>(nameof(OnboardingBookInductionTileVisibilityRule));
            RegisterDashboardTile<OnboardingWelcomeTile, OnboardingWelcomeTileViewModel, OnboardingWelcomeTileVisibilityRule>(nameof(OnboardingWelcomeTileVisibilityRule));
            RegisterDashboardTile<OnboardingDiscoverActivitiesTile, OnboardingDiscoverActivitiesTileViewModel, OnboardingDiscoverActivitiesTileVisibilityRule>(nameof(OnboardingDiscoverActivitiesTileVisibilityRule));
            RegisterDashboardTile<SupportAndTipsTile, SupportAndTipsTileViewModel, SupportAndTipsTileVisibilityRule>(nameof(SupportAndTipsTileVisibilityRule));
            RegisterDashboardTile<OnboardingGymEssentialsTile, OnboardingGymEssentialsTileViewModel, OnboardingGymEssentialsTileVisibilityRule>(nameof(OnboardingGymEssentialsTileVisibilityRule));
            // The achievement badge tile sits among the default content tiles and goes through the
            // same helper.
            RegisterDashboardTile<AchievementBadgeTile, AchievementBadgeTileViewModel, AchievementBadgeTileVisibilityRule>(nameof(AchievementBadgeTileVisibilityRule));

            RegisterDashboardTile<ExploreActivitiesTile, ExploreActivitiesTileViewModel, ExploreActivitiesTileVisibilityRule>(nameof(ExploreActivitiesTileVisibilityRule));
            RegisterDashboardTile<ExploreRecipesTile, ExploreRecipesTileViewModel, ExploreRecipesTileVisibilityRule>(nameof(ExploreRecipesTileVisibilityRule));
            RegisterDashboardTile<IndividualWorkoutsTile, IndividualWorkoutsTileViewModel, IndividualWorkoutsTileVisibilityRule>(nameof(IndividualWorkoutsTileVisibilityRule));
            RegisterDashboardTile<PersonalTrainerTile, PersonalTrainerTileViewModel, PersonalTrainerTileVisibilityRule>(nameof(PersonalTrainerTileVisibilityRule));
            RegisterDashboardTile<NutritionTile, NutritionTileViewModel, NutritionTileVisibilityRule>(nameof(NutritionTileVisibilityRule));
            RegisterDashboardTile<WorkoutsTile, WorkoutsTileViewModel, WorkoutsTileVisibilityRule>(nameof(WorkoutsTileVisibilityRule));
            
            //Braze Extras
            RegisterDashboardTile<BrazeExtra1Tile, BrazeExtra1TileViewModel, BrazeExtra1TileVisibilityRule>(nameof(BrazeExtra1TileVisibilityRule));
            // The four Braze extra tiles are numbered 1 to 4, and each has distinct view, view
            // model and rule types. The four keys are therefore "BrazeExtra1TileVisibilityRule"
            // through "BrazeExtra4TileVisibilityRule".
            RegisterDashboardTile<BrazeExtra2Tile, BrazeExtra2TileViewModel, BrazeExtra2TileVisibilityRule>(nameof(BrazeExtra2TileVisibilityRule));
            RegisterDashboardTile<BrazeExtra3Tile, BrazeExtra3TileViewModel, BrazeExtra3TileVisibilityRule>(nameof(BrazeExtra3TileVisibilityRule));
            RegisterDashboardTile<BrazeExtra4Tile, BrazeExtra4TileViewModel, BrazeExtra4TileVisibilityRule>(nameof(BrazeExtra4TileVisibilityRule));

            //Custom Content
            RegisterDashboardTile<EquipmentGuidesTile, EquipmentGuidesTileViewModel, EquipmentGuidesTileVisibilityRule>(nameof(EquipmentGuidesTileVisibilityRule));
            // The custom content tiles go through the same helper with the same arguments, and
            // nothing in the helper treats them differently from the default tiles.
            RegisterDashboardTile<PersonalTrainingTile, PersonalTrainingTileViewModel, PersonalTrainingTileVisibilityRule>(nameof(PersonalTrainingTileVisibilityRule));
        }

        /// <summary>
        /// Registers each sub-tab view with its view model through RegisterSubTab. As with the page
        /// pairs, each call names both types, so replacing a sub-tab view or view model means
        /// editing its pair here.
        /// </summary>
        private void RegisterSubTabs()
        {
            _dependencyRegistrar.RegisterSubTab<AchievementBadgesSubTabView, AchievementBadgesSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<SessionsOverviewSubTabView, SessionsOverviewSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<ActivitiesSubTabView, ActivitiesSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<GymSlotsSubTabView, GymSlotsSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<BookedSubTabView, BookedSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<IndividualWorkoutsSubTabView, IndividualWorkoutsSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<TrainingPlansSubTabView, TrainingPlansSubTabViewModel>();
            _dependencyRegistrar.RegisterSubTab<DigitalClassesSubTabView, DigitalClassesSubTabViewModel>();
        }

        /// <summary>
        /// Generic helper behind every tile registration. The constraints require a Xamarin.Forms
        /// ContentView (the alias at the top of the file fixes which ContentView this is), a view
        /// model implementing IContentViewViewModel and a rule implementing ITileVisibilityRule. A
        /// mismatched type argument therefore fails at compile time rather than when the container
        /// resolves the tile.
        /// </summary>
        private void RegisterDashboardTile<TView, TModel, TRuleImplementation>(string ruleName)
            where TView : ContentView
            where TModel : IContentViewViewModel
            where TRuleImplementation : ITileVisibilityRule
        {
            // Attaches the tile's view and view model as content of HomeTabPageViewModel. This
            // registration and the rule registration below share nothing except the types passed
            // to this call.
            _dependencyRegistrar.RegisterContentView<HomeTabPageViewModel, TView, TModel>();
            // Every tile rule shares the ITileVisibilityRule service type and differs only by
            // ruleName. Callers pass the nameof of a distinct rule class, which gives each rule
            // its own key; two calls with the same ruleName would land on one key.
            _dependencyRegistrar.Register<ITileVisibilityRule, TRuleImplementation>(ruleName);
        }

        /// <summary>
        /// Helpers, some registered through RegisterSingleton and some through plain Register. The
        /// call used on each line decides whether consumers share one helper object.
        /// </summary>
        private void RegisterHelpers()
        {
            _dependencyRegistrar.RegisterSingleton<IUrlHelper, UrlHelper>();
            _dependencyRegistrar.RegisterSingleton<INavigationUrlHelper, NavigationUrlHelper>();
            _dependencyRegistrar.RegisterSingleton<IAppVersionHelper, AppVersionHelper>();
            // IFireAndForgetStatusHelper resolves to NullFireAndForgetStatusHelper as a singleton.
            // Choosing a different implementation for this interface happens on this line.
            _dependencyRegistrar.RegisterSingleton<IFireAndForgetStatusHelper, NullFireAndForgetStatusHelper>();
            _dependencyRegistrar.Register<IFreezeDialogHelper, FreezeDialogHelper>();
            _dependencyRegistrar.RegisterSingleton<ICurrentPageLocator, CurrentPageLocator>();
            _dependencyRegistrar.RegisterSingleton<IUserEventPropertiesHelper, UserEventPropertiesHelper>();

            // The helpers from AuthHttpClientHelper to RegexHelper all use plain Register, unlike
            // the singleton helpers above them.
            _dependencyRegistrar.Register<IAuthHttpClientHelper, AuthHttpClientHelper>();
            _dependencyRegistrar.Register<IImageLoadingInitializationHelper, ImageLoadingInitializationHelper>();
            _dependencyRegistrar.Register<IAndroidKeyboardHelper, AndroidKeyboardHelper>();
            _dependencyRegistrar.Register<IUrlAuthenticationHelper, UrlAuthenticationHelper>();
            _dependencyRegistrar.Register<IRegexHelper, RegexHelper>();

            _dependencyRegistrar.Register<IBookingSanctionHelper, BookingSanctionHelper>();

            // ServerMaintenanceHelper and ErrorMessageHelper are singletons, so each consumer
            // shares one instance of each.
            _dependencyRegistrar.RegisterSingleton<IServerMaintenanceHelper, ServerMaintenanceHelper>();

            _dependencyRegistrar.RegisterSingleton<IErrorMessageHelper, ErrorMessageHelper>();

            _dependencyRegistrar.Register<ISessionSummaryHelper, SessionSummaryHelper>();

            _dependencyRegistrar.Register<IPlatformEventTrackingHelper, PlatformEventTrackingHelper>();

            // PerformanceTracker.Instance is read when this line runs, and that object is
            // registered as it is. The container hands out the same tracker that code using the
            // static Instance gets, rather than constructing one of its own.
            _dependencyRegistrar.RegisterInstance(typeof(IPerformanceTracker), PerformanceTracker.Instance);
            _dependencyRegistrar.Register<INavigationHelper, NavigationHelper>();
            _dependencyRegistrar.Register<INavigationServiceTabHelper, NavigationServiceTabHelper>();

            // TileVisibilityHelper uses plain Register. SubTabPathHelper and
            // UserEventHashKeyHelper below are singletons.
            _dependencyRegistrar.Register<ITileVisibilityHelper, TileVisibilityHelper>();
            _dependencyRegistrar.RegisterSingleton<ISubTabPathHelper, SubTabPathHelper>();
            _dependencyRegistrar.RegisterSingleton<IUserEventHashKeyHelper, UserEventHashKeyHelper>();
            
        }

        /// <summary>
        /// Feature switches, each registered through RegisterSingleton behind its own per-area
        /// interface. A new switch area needs both its interface-to-class pair here and, if it is a
        /// cache-like dependency, a separate registration like the ConfigCat cache line.
        /// </summary>
        private void RegisterFeatureSwitches()
        {
            // A single RegisterManySingleton call lists two service types for one
            // AkavacheConfigCatCache implementation. ConfigCat's IConfigCatCache and the app's
            // IFeatureSwitchCache are therefore served by one registration rather than two
            // separate ones.
            _dependencyRegistrar.RegisterManySingleton<AkavacheConfigCatCache>(new []{typeof(ConfigCat.Client.IConfigCatCache), typeof(IFeatureSwitchCache)});

            // Achievement switches are split across three interfaces: general, badges and streaks.
            _dependencyRegistrar.RegisterSingleton<IAchievementFeatureSwitches, AchievementFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IAchievementBadgesFeatureSwitches, AchievementBadgesFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IAchievementStreaksFeatureSwitches, AchievementStreaksFeatureSwitches>();
            
            _dependencyRegistrar.RegisterSingleton<IActivityFeatureSwitches, ActivityFeatureSwitches>();

            // Bookings switches are split across four interfaces covering general bookings, gym
            // slots, booked items and sanctions. BookingSanctionHelper in RegisterHelpers is
            // registered separately.
            _dependencyRegistrar.RegisterSingleton<IBookingsFeatureSwitches, BookingsFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IBookingsGymSlotsFeatureSwitches, BookingsGymSlotsFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IBookingsBookedFeatureSwitches, BookingsBookedFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IBookingsSanctionsFeatureSwitches, BookingsSanctionsFeatureSwitches>();

            // Braze has a general switch interface and a separate one for events.
            _dependencyRegistrar.RegisterSingleton<IBrazeFeatureSwitches, BrazeFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IBrazeEventsFeatureSwitches, BrazeEventsFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IBringABuddyFeatureSwitches, BringABuddyFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IEquipmentGuidesFeatureSwitches, EquipmentGuidesFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IFeedbackFeatureSwitches, FeedbackFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IGroupBrandsFeatureSwitches, GroupBrandsFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IGuestFeatureSwitches, GuestFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IGymFeatureSwitches, GymFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IGymAccessFeatureSwitches, GymAccessFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IHealthFeatureSwitches, HealthFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IHelpCentreFeatureSwitches, HelpCentreFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ILiveChatFeatureSwitches, LiveChatFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ILoginFeatureSwitches, LoginFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IMemberBenefitsFeatureSwitches, MemberBenefitsFeatureSwitches>();

            // Membership switches are split across ten interfaces, each mapped one to one to its
            // class. They cover freeze, join, leave, rejoin, unfreeze, upgrade, block and the
            // premium and standard upgrade variants alongside the general one.
            _dependencyRegistrar.RegisterSingleton<IMembershipFeatureSwitches, MembershipFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipFreezeFeatureSwitches, MembershipFreezeFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipJoinFeatureSwitches, MembershipJoinFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipLeaveFeatureSwitches, MembershipLeaveFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipRejoinFeatureSwitches, MembershipRejoinFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipUnfreezeFeatureSwitches, MembershipUnfreezeFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipUpgradeFeatureSwitches, MembershipUpgradeFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipBlockFeatureSwitches, MembershipBlockFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipUpgradePremiumFeatureSwitches, MembershipUpgradePremiumFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IMembershipUpgradeStandardFeatureSwitches, MembershipUpgradeStandardFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IMessagesFeatureSwitches, MessagesFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<IOnboardingFeatureSwitches, OnboardingFeatureSwitches>();
             
            // Personal trainer and personal training switches are two separate interfaces with
            // separate classes.
            _dependencyRegistrar.RegisterSingleton<IPersonalTrainerFeatureSwitches, PersonalTrainerFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<IPersonalTrainingFeatureSwitches, PersonalTrainingFeatureSwitches>();
            // Social media has a general switch interface plus Facebook and WhatsApp ones.
            _dependencyRegistrar.RegisterSingleton<ISocialMediaFeatureSwitches, SocialMediaFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ISocialMediaFacebookFeatureSwitches, SocialMediaFacebookFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ISocialMediaWhatsAppFeatureSwitches, SocialMediaWhatsAppFeatureSwitches>();

            // Training switches are split into general, digital classes, individual workouts and,
            // on a separate line, training plans.
            _dependencyRegistrar.RegisterSingleton<ITrainingFeatureSwitches, TrainingFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ITrainingDigitalClassesFeatureSwitches, TrainingDigitalClassesFeatureSwitches>();
            _dependencyRegistrar.RegisterSingleton<ITrainingIndividualWorkoutsFeatureSwitches, TrainingIndividualWorkoutsFeatureSwitches>();

            _dependencyRegistrar.RegisterSingleton<ITrainingPlansFeatureSwitches, TrainingPlansFeatureSwitches>();

            // IOtherFeatureSwitches is registered last, as a singleton like the rest of this
            // group.
            _dependencyRegistrar.RegisterSingleton<IOtherFeatureSwitches, OtherFeatureSwitches>();
        }

        /// <summary>
        /// Services, with RegisterSingleton and plain Register mixed line by line. The call used on
        /// each line decides whether a service's fields are shared by all of its consumers or
        /// belong to one resolution.
        /// </summary>
        private void RegisterServices()
        {
            // ActivityFilterService and ActivitySearchService use plain Register. The four filter
            // services from RecentSavedFilterService to GymSlotsFilterService below are
            // singletons.
            _dependencyRegistrar.Register<IActivityFilterService, ActivityFilterService>();
            _dependencyRegistrar.Register<IActivitySearchService, ActivitySearchService>();

            // IViewModelBaseServices is the interface from the Views namespace, as fixed by the
            // alias at the top of the file.
            _dependencyRegistrar.Register<IViewModelBaseServices, ViewModelBaseServices>();
            _dependencyRegistrar.Register<ICommonFeatureSwitchService, CommonFeatureSwitchService>();
            _dependencyRegistrar.Register<IAuthenticationService, AuthenticationService>();
            _dependencyRegistrar.Register<ITokenValidationService, TokenValidationService>();
            // LogoutService and LoginService are singletons. The aliases at the top fix
            // ILoginService and ILogoutService to the Services.Login interfaces.
            _dependencyRegistrar.RegisterSingleton<ILogoutService, LogoutService>();
            _dependencyRegistrar.RegisterSingleton<ILoginService, LoginService>();
            _dependencyRegistrar.RegisterSingleton<IXamarinEssentialsServiceWrapper, XamarinEssentialsWrapper>();
            _dependencyRegistrar.RegisterSingleton<ITokenReplacement, TokenReplacement>();
            // TranslationService here is the Corporate.Culture.Services class chosen by the alias
            // at the top, registered as the single ITranslationService.
            _dependencyRegistrar.RegisterSingleton<ITranslationService, TranslationService>();
            // IDynamicConfigService is backed by ConfigCatDynamicConfigService. Together with the
            // ConfigCat cache in RegisterFeatureSwitches and IConfigCatClientProvider in
            // RegisterProviders, these are the ConfigCat-backed registrations in this file.
            _dependencyRegistrar.RegisterSingleton<IDynamicConfigService, ConfigCatDynamicConfigService>();
            // IFeedbackService is the Services.Feedback interface fixed by the alias at the top;
            // ISocialMediaFeedbackService further down is aliased the same way.
            _dependencyRegistrar.Register<IFeedbackService, FeedbackService>();
            // These four filter services are singletons, so the filters they hold are shared by
            // every consumer rather than kept per resolution.
            _dependencyRegistrar.RegisterSingleton<IRecentSavedFilterService, RecentSavedFilterService>();
            _dependencyRegistrar.RegisterSingleton<IFavoriteFilterService, FavoriteFilterService>();
            _dependencyRegistrar.RegisterSingleton<IActiveFilterService, ActiveFilterService>();
            _dependencyRegistrar.RegisterSingleton<IGymSlotsFilterService, GymSlotsFilterService>();

            _dependencyRegistrar.Register<IExceptionCodeService, ExceptionCodeService>();

            _dependencyRegistrar.Register<IActivityShortcutService, ActivityShortcutService>();

            _dependencyRegistrar.Register<IPushNotificationDebugDialogService, PushNotificationDebugDialogService>();
            // The push notification navigation and tab navigation services are singletons.
            // ITabNavigationService is the Services.Navigation interface fixed by the alias at the
            // top.
            _dependencyRegistrar.RegisterSingleton<IPushNotificationNavigationService, PushNotificationNavigationService>();
            _dependencyRegistrar.RegisterSingleton<ITabNavigationService, TabNavigationService>();

            _dependencyRegistrar.Register<IDelayService, DelayService>();

            _dependencyRegistrar.Register<IBuddyService, BuddyService>();

            // ICachesResetService is the Services.Cache interface chosen by the alias and uses
            // plain Register.
            _dependencyRegistrar.Register<ICachesResetService, CachesResetService>();
            _dependencyRegistrar.Register<IErrorLoggingService, ErrorLoggingService>();

            _dependencyRegistrar.RegisterSingleton<ITrackingAppCenterService, TrackingAppCenterService>();

            _dependencyRegistrar.RegisterSingleton<IUITestHelperService, UITestHelperService>();

            // TranslationErrorHandler is registered as a service here, not among the keyed
            // IErrorHandler registrations in RegisterErrorHandlers.
            _dependencyRegistrar.Register<ITranslationErrorHandler, TranslationErrorHandler>();
            _dependencyRegistrar.RegisterSingleton<ITrainingPlanService, TrainingPlanService>();
            _dependencyRegistrar.Register<IVideoService, VideoService>();
            _dependencyRegistrar.RegisterSingleton<IAppStoreFeedbackService, AppStoreFeedbackService>();

            // The media player and background audio player services are singletons.
            // BaseflowAudioPlayerService is the implementation behind the audio interface.
            _dependencyRegistrar.RegisterSingleton<IMediaPlayerService, MediaPlayerService>();
            _dependencyRegistrar.RegisterSingleton<IBackgroundAudioPlayerService, BaseflowAudioPlayerService>();

            _dependencyRegistrar.Register<ITimerService, TimerService>();
            _dependencyRegistrar.RegisterSingleton<IShowUpgradeService, ShowUpgradeService>();

            // IThirdPartyLauncherService maps to the Services.Launch ThirdPartyLauncherService
            // chosen by the alias at the top. It is a different interface from the keyed
            // IThirdPartyLaunchService registrations below.
            _dependencyRegistrar.Register<IWebLaunchService, WebLaunchService>();
            _dependencyRegistrar.Register<IThirdPartyLauncherService, ThirdPartyLauncherService>();
            // Nine IThirdPartyLaunchService implementations share one service type and are keyed
            // by class name, for example "TwitterAppService" and "TwitterWebService". App and web
            // variants for the same network are separate keys, and a lookup has to use the exact
            // class name.
            _dependencyRegistrar.Register<IThirdPartyLaunchService, TwitterAppService>(nameof(TwitterAppService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, TwitterWebService>(nameof(TwitterWebService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, FacebookAppService>(nameof(FacebookAppService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, FacebookWebService>(nameof(FacebookWebService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, MessengerAppService>(nameof(MessengerAppService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, InstagramAppService>(nameof(InstagramAppService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, InstagramWebService>(nameof(InstagramWebService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, WhatsAppAppService>(nameof(WhatsAppAppService));
            _dependencyRegistrar.Register<IThirdPartyLaunchService, WhatsAppWebService>(nameof(WhatsAppWebService));

            _dependencyRegistrar.RegisterSingleton<IMessagingService, MessagingService>();

            // The freeze, guest join and restart membership services use plain Register.
            // IRestartMembershipService is the Services.Membership interface fixed by the alias at
            // the top.
            _dependencyRegistrar.Register<IFreezeMembershipService, FreezeMembershipService>();
            _dependencyRegistrar.Register<IGuestJoinService, GuestJoinService>();
            _dependencyRegistrar.Register<IRestartMembershipService, RestartMembershipService>();

            _dependencyRegistrar.Register<IGymInfoService, GymInfoService>();
            _dependencyRegistrar.Register<IDeepLinkSchemeService, DeepLinkSchemeService>();
            _dependencyRegistrar.RegisterSingleton<IPopupMessageService, PopupMessageService>();
            _dependencyRegistrar.Register<ISocialMediaFeedbackService, SocialMediaFeedbackService>();
            _dependencyRegistrar.Register<IUIThreadService, UIThreadService>();
            _dependencyRegistrar.Register<IBookingsService, BookingsService>();
            _dependencyRegistrar.Register<IPageRedirectService, PageRedirectService>();
            _dependencyRegistrar.Register<IXamlResourceDictionaryService, XamlResourceDictionaryService>();

            _dependencyRegistrar.RegisterSingleton<IPushNotificationRegistrationService, PushNotificationRegistrationService>();

            // The app shortcuts plugin and the app shortcut service are two separate
            // registrations, both with plain Register.
            _dependencyRegistrar.Register<IAppShortcutsPlugin, AppShortcutsPlugin>();

            _dependencyRegistrar.Register<IAppShortcutService, AppShortcutService>();
            // SessionCache is a singleton and QrCodeService is not. IQrCodeService is the
            // Services.Member interface fixed by the alias at the top.
            _dependencyRegistrar.RegisterSingleton<ISessionCache, SessionCache>();
            _dependencyRegistrar.Register<IQrCodeService, QrCodeService>();

            // ResourceMetadataService uses plain Register while ResourceMetadataCache uses
            // RegisterSingleton. AchievementBadgeService and AchievementMetadataCache follow the
            // same split, so the caches are shared even where the services are not.
            _dependencyRegistrar.Register<IResourceMetadataService, ResourceMetadataService>();
            _dependencyRegistrar.RegisterSingleton<IResourceMetadataCache, ResourceMetadataCache>();

            _dependencyRegistrar.Register<IAchievementBadgeService, AchievementBadgeService>();
            _dependencyRegistrar.RegisterSingleton<IAchievementMetadataCache, AchievementMetadataCache>();
            
            // The onboarding service and its questionnaire mapping service are singletons. The
            // class video search filter and filter service that follow use plain Register.
            _dependencyRegistrar.RegisterSingleton<IOnboardingService, OnboardingService>();
            _dependencyRegistrar.RegisterSingleton<IOnboardingQuestionnaireMappingService, OnboardingQuestionnaireMappingService>();
            _dependencyRegistrar.Register<IClassVideoSearchFilter, ClassVideoSearchFilter>();
            _dependencyRegistrar.Register<IClassVideoFilterService, ClassVideoFilterService>();

            _dependencyRegistrar.Register<ISystemChangeService, SystemChangeService>();
            _dependencyRegistrar.Register<IFavouriteStorageService, FavouriteStorageService>();

            _dependencyRegistrar.Register<IDateFormatter, DateFormatter>();

            _dependencyRegistrar.Register<IWorkoutSessionService, WorkoutSessionService>();
            _dependencyRegistrar.RegisterSingleton<IPopupDialogService, PopupDialogService>();
            
            // Individual workouts have a search filter, a filter service and a workout service,
            // each with plain Register. UrlService and UrlsCache after them are both singletons.
            _dependencyRegistrar.Register<IIndividualWorkoutsSearchFilter, IndividualWorkoutsSearchFilter>();
            _dependencyRegistrar.Register<IIndividualWorkoutsFilterService, IndividualWorkoutsFilterService>();
            _dependencyRegistrar.Register<IIndividualWorkoutsService, IndividualWorkoutService>();
            _dependencyRegistrar.RegisterSingleton<IUrlService, UrlService>();
            _dependencyRegistrar.RegisterSingleton<IUrlsCache, UrlsCache>();

            // UserEventService uses plain Register, while TabPageNotificationService,
            // EmbeddedBrowserTrackingService and MandatoryUpgradeService below are singletons.
            _dependencyRegistrar.Register<IUserEventService, UserEventService>();
            _dependencyRegistrar.RegisterSingleton<ITabPageNotificationService, TabPageNotificationService>();

            _dependencyRegistrar.RegisterSingleton<IEmbeddedBrowserTrackingService, EmbeddedBrowserTrackingService>();

            _dependencyRegistrar.RegisterSingleton<IMandatoryUpgradeService, MandatoryUpgradeService>();
        }

        /// <summary>
        /// Providers, including several implementations registered for two contract interfaces at
        /// once, one from the API contracts and one from the Training API contracts.
        /// </summary>
        private void RegisterProviders()
        {
            _dependencyRegistrar.Register<INamedInterfaceProvider, NamedInterfaceProvider>();

            // AuthTokenProvider is registered once for two token provider interfaces, the app's
            // IAuthTokenProvider and the Training API contract's, through RegisterMany.
            // HttpClientProvider below uses RegisterManySingleton instead.
            _dependencyRegistrar.RegisterMany<AuthTokenProvider>(new[] { typeof(IAuthTokenProvider), typeof(QuaveRa.Training.Api.Contracts.IAuthTokenProvider)});
            // IMD5HashProvider is the QuaveRa.Common.Contracts interface fixed by the alias at the
            // top.
            _dependencyRegistrar.Register<IMD5HashProvider, MD5HashProvider>();
            _dependencyRegistrar.Register<IBaseUriProvider, BaseUriProvider>();
            _dependencyRegistrar.Register<IBrandImageProvider, BrandImageProvider>();
            _dependencyRegistrar.Register<IBaseTrainingUriProvider, BaseTrainingUriProvider>();
            _dependencyRegistrar.RegisterSingleton<IJsonConfigProvider, JsonConfigProvider>();

            // HttpClientProvider covers both the app and the Training API IHttpClientProvider
            // interfaces in one RegisterManySingleton call.
            _dependencyRegistrar.RegisterManySingleton<HttpClientProvider>(new[]{typeof(IHttpClientProvider), typeof (QuaveRa.Training.Api.Contracts.IHttpClientProvider)});
            _dependencyRegistrar.RegisterSingleton<IGroupBrandProvider, GroupBrandProvider>();
            _dependencyRegistrar.RegisterSingleton<IGlobalSettingsProvider, GlobalSettingsProvider>();
            _dependencyRegistrar.RegisterSingleton<IMemberSettingsProvider, MemberSettingsProvider>();
            _dependencyRegistrar.RegisterSingleton<IFeatureSwitchProvider, FeatureSwitchProvider>();
            _dependencyRegistrar.RegisterSingleton<IConfigCatClientProvider, ConfigCatClientProvider>();
            _dependencyRegistrar.RegisterSingleton<ITranslationResourceInformationProvider, TranslationResourceInformationProvider>();
            // IUrlProvider, IUrlWithCampaignBuilder and ErrorTagKeyProvider are the types the
            // aliases at the top pick from the Providers.Urls, Builders and Providers.Errors
            // namespaces.
            _dependencyRegistrar.RegisterSingleton<IUrlProvider, UrlProvider>();
            _dependencyRegistrar.RegisterSingleton<IUrlWithCampaignBuilder, UrlWithCampaignBuilder>();
            _dependencyRegistrar.RegisterSingleton<IErrorTagKeyProvider, ErrorTagKeyProvider>();
            _dependencyRegistrar.RegisterSingleton<IErrorTagValueProvider, ErrorTagValueProvider>();

            // PushNotificationCustomParamsProvider.Instance is read when this line runs and
            // registered as that object. The container returns the same provider the static
            // Instance exposes.
            _dependencyRegistrar.RegisterInstance(typeof(IPushNotificationCustomParamsProvider), PushNotificationCustomParamsProvider.Instance);
            _dependencyRegistrar.Register<IAccessibilityInfoProvider, AccessibilityInfoProvider>();
            _dependencyRegistrar.RegisterSingleton<IGuestJoinDataProvider, GuestJoinDataProvider>();
            _dependencyRegistrar.RegisterSingleton<IActivityFilterDataProvider, ActivityFilterDataProvider>();
            _dependencyRegistrar.RegisterSingleton<IDashboardConfigProvider, DashboardConfigProvider>();
            _dependencyRegistrar.RegisterSingleton<ICommonLockProvider, CommonLockProvider>();
            _dependencyRegistrar.RegisterSingleton<IWelcomeBenefitsProvider, WelcomeBenefitsProvider>();
            _dependencyRegistrar.RegisterSingleton<IPremiumBenefitProvider, PremiumBenefitProvider>();

            // IDateProvider is registered twice. DateProvider sits under the key "Common", and
            // AppDateProvider is the unkeyed singleton, which is what a plain request for
            // IDateProvider receives; DateProvider is reached only by asking for that key.
            _dependencyRegistrar.Register<IDateProvider, DateProvider>("Common");
            _dependencyRegistrar.RegisterSingleton<IDateProvider, AppDateProvider>();
            _dependencyRegistrar.RegisterSingleton<INodaDateProvider, NodaDateProvider>();
          
            // BrandHeaderProvider backs two interfaces both named IBrandHeaderProvider, so each is
            // fully qualified. It is registered by two separate RegisterSingleton calls, whereas
            // CultureHeaderProvider below covers its two interfaces in one RegisterMany call.
            _dependencyRegistrar.RegisterSingleton<QuaveRa.Api.Contracts.Interfaces.IBrandHeaderProvider, BrandHeaderProvider>();
            _dependencyRegistrar.RegisterSingleton<QuaveRa.Training.Api.Contracts.Contracts.IBrandHeaderProvider, BrandHeaderProvider>();

            // CultureHeaderProvider serves the API and Training API ICultureProvider interfaces
            // through one RegisterMany call.
            _dependencyRegistrar.RegisterMany<CultureHeaderProvider>(new []{ typeof (QuaveRa.Api.Contracts.Interfaces.ICultureProvider), typeof(QuaveRa.Training.Api.Contracts.Contracts.ICultureProvider)});
        }

        /// <summary>
        /// The local cache, persistent cache and group brand managers are singletons. The memory
        /// cache manager is registered separately, in RegisterDependenciesForCache.
        /// </summary>
        private void RegisterManagers()
        {
            _dependencyRegistrar.RegisterSingleton<ILocalCacheManager, LocalCacheManager>();
            _dependencyRegistrar.RegisterSingleton<IPersistentCacheManager, PersistentCacheManager>();
            _dependencyRegistrar.RegisterSingleton<IGroupBrandManager, GroupBrandManager>();
        }

        /// <summary>
        /// Each factory interface maps to one implementation. ThirdPartyLaunchServiceFactory is the
        /// only factory in this group registered as a singleton.
        /// </summary>
        private void RegisterFactories()
        {
            _dependencyRegistrar.Register<IScheduledActivityActionFactory, ScheduledActivityActionFactory>();
            _dependencyRegistrar.Register<IMemberBlockedActionFactory, MemberBlockedActionFactory>();
            _dependencyRegistrar.Register<IDaysOfWeekFactory, DaysOfWeekFactory>();
            _dependencyRegistrar.RegisterSingleton<IThirdPartyLaunchServiceFactory, ThirdPartyLaunchServiceFactory>();
            _dependencyRegistrar.Register<IUrlClientFactory, UrlClientFactory>();

            _dependencyRegistrar.Register<IPopupRequestFactory, PopupRequestFactory>();
            // Six IPopupRequestRule implementations share the service type and are keyed by class
            // name, for example "BadgesPopupRequestRule". They are registered in this group next
            // to PopupRequestFactory.
            _dependencyRegistrar.Register<IPopupRequestRule, PushNotificationPopupRequestRule>(nameof(PushNotificationPopupRequestRule));
            _dependencyRegistrar.Register<IPopupRequestRule, BadgesPopupRequestRule>(nameof(BadgesPopupRequestRule));
            _dependencyRegistrar.Register<IPopupRequestRule, AppStoreFeedbackPopupRequestRule>(nameof(AppStoreFeedbackPopupRequestRule));
            _dependencyRegistrar.Register<IPopupRequestRule, FirstVisitBadgePreliminaryStreakPopupRequestRule>(nameof(FirstVisitBadgePreliminaryStreakPopupRequestRule));
            _dependencyRegistrar.Register<IPopupRequestRule, StreakMilestonePopupRequestRule>(nameof(StreakMilestonePopupRequestRule));
            _dependencyRegistrar.Register<IPopupRequestRule, PreliminaryStreakPopupRequestRule>(nameof(PreliminaryStreakPopupRequestRule));
        }

        /// <summary>
        /// Actions for scheduled activities and for blocked members, each family sharing one
        /// service type and keyed by class name.
        /// </summary>
        private void RegisterActions()
        {
            // Offline Action
            _dependencyRegistrar.Register<IOfflineScheduledActivityAction, OfflineAction>();

            // Activity Actions
            _dependencyRegistrar.Register<IScheduledActivityAction, BookAction>(nameof(BookAction));
            // Ten IScheduledActivityAction implementations, from BookAction to
            // FindAvailableGymSlotsAction, are keyed by class name. OfflineAction is registered
            // under its own IOfflineScheduledActivityAction interface with no key, so it is not
            // one of them.
            _dependencyRegistrar.Register<IScheduledActivityAction, BookOnWaitingListAction>(nameof(BookOnWaitingListAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, CancelBookingAction>(nameof(CancelBookingAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, CancelWaitingListAction>(nameof(CancelWaitingListAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, JoinAction>(nameof(JoinAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, UpgradeAction>(nameof(UpgradeAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, UpgradeUnavailableAction>(nameof(UpgradeUnavailableAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, UnavailableAction>(nameof(UnavailableAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, ManageYourBookingsAction>(nameof(ManageYourBookingsAction));
            _dependencyRegistrar.Register<IScheduledActivityAction, FindAvailableGymSlotsAction>(nameof(FindAvailableGymSlotsAction));

            //Member Blocked Actions
            _dependencyRegistrar.Register<IMemberBlockedAction, NoHealthDeclarationAction>(nameof(NoHealthDeclarationAction));
            // Seven IMemberBlockedAction implementations are keyed the same way, for example
            // "DebtOnAccountAction". Renaming any of these classes changes its key.
            _dependencyRegistrar.Register<IMemberBlockedAction, SuspendedAccountCallAction>(nameof(SuspendedAccountCallAction));
            _dependencyRegistrar.Register<IMemberBlockedAction, SuspendedAccountCloseAppAction>(nameof(SuspendedAccountCloseAppAction));
            _dependencyRegistrar.Register<IMemberBlockedAction, SuspendedAccountLiveChatAction>(nameof(SuspendedAccountLiveChatAction));
            _dependencyRegistrar.Register<IMemberBlockedAction, DisabledInductionAction>(nameof(DisabledInductionAction));
            _dependencyRegistrar.Register<IMemberBlockedAction, DebtOnAccountAction>(nameof(DebtOnAccountAction));
            _dependencyRegistrar.Register<IMemberBlockedAction, BlacklistedAccountAction>(nameof(BlacklistedAccountAction));
        }

        /// <summary>
        /// Embedded browser rules: redirect rules, one JavaScript event redirect rule and one
        /// add-view rule, each family keyed by class name.
        /// </summary>
        private void RegisterRules()
        {
            //Browser Action Rules
            _dependencyRegistrar.Register<IBrowserRedirectRule, ExtraUpgradeFinishedRedirectRule>(nameof(ExtraUpgradeFinishedRedirectRule));
            // Ten IBrowserRedirectRule implementations share one service type, keyed by class
            // name. Legacy and current variants such as RejoinFinishedLegacyRedirectRule and
            // ReJoinFinishedRedirectRule are separate registrations, and the different
            // capitalisation of Rejoin and ReJoin is part of each key.
            _dependencyRegistrar.Register<IBrowserRedirectRule, StandardUpgradeFinishedRedirectRule>(nameof(StandardUpgradeFinishedRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, ReJoinFinishedRedirectRule>(nameof(ReJoinFinishedRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, RejoinFinishedLegacyRedirectRule>(nameof(RejoinFinishedLegacyRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, ExternalLinkRedirectRule>(nameof(ExternalLinkRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, HomeGymChangedRedirectRule>(nameof(HomeGymChangedRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, FreezeScheduledLegacyRedirectRule>(nameof(FreezeScheduledLegacyRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, FreezeScheduledRedirectRule>(nameof(FreezeScheduledRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, RestartDirectDebitRedirectRule>(nameof(RestartDirectDebitRedirectRule));
            _dependencyRegistrar.Register<IBrowserRedirectRule, CancelCompletedLegacyRedirectRule>(nameof(CancelCompletedLegacyRedirectRule));
            // ResetAccountDetailsJsEventRedirectRule is registered under
            // IBrowserJsEventRedirectRule, a separate service type, so it is not among the
            // IBrowserRedirectRule registrations above.
            _dependencyRegistrar.Register<IBrowserJsEventRedirectRule, ResetAccountDetailsJsEventRedirectRule>(nameof(ResetAccountDetailsJsEventRedirectRule));

            //Browser Add View Rules
            _dependencyRegistrar.Register<IBrowserAddViewRule, PersonalTrainerAddViewRuleViewModel>(nameof(PersonalTrainerAddViewRuleViewModel));
        }

        /// <summary>
        /// Response processors, the error handler factory and the keyed IErrorHandler
        /// implementations.
        /// </summary>
        private void RegisterErrorHandlers()
        {
            // Three response processors cover the V1 and V2 API contracts and the Training API
            // contract. The third is fully qualified because its interface is also named
            // IResponseProcessor.
            _dependencyRegistrar.RegisterSingleton<IResponseProcessor, CapiV1ResponseProcessor>();
            _dependencyRegistrar.RegisterSingleton<IResponseProcessorV2, CapiV2ResponseProcessor>();
            _dependencyRegistrar.RegisterSingleton<QuaveRa.Training.Api.Contracts.Contracts.IResponseProcessor, TapiV1ResponseProcessor>();
            // ErrorHandlerFactory is a singleton, while the handlers below use plain Register
            // under string keys.
            _dependencyRegistrar.RegisterSingleton<IErrorHandlerFactory, ErrorHandlerFactory>();

            // The first five IErrorHandler keys are hand-written strings that differ from the
            // class names; UnauthorizedAccessExceptionHandler, for example, sits under
            // "UnauthorizedErrorHandler". Renaming those classes leaves their keys unchanged.
            _dependencyRegistrar.Register<IErrorHandler, UnauthorizedAccessExceptionHandler>("UnauthorizedErrorHandler");
            _dependencyRegistrar.Register<IErrorHandler, ForbiddenExceptionHandler>("ForbiddenErrorHandler");
            _dependencyRegistrar.Register<IErrorHandler, NotFoundExceptionHandler>("NotFoundErrorHandler");
            _dependencyRegistrar.Register<IErrorHandler, BadRequestExceptionHandler>("BadRequestErrorHandler");
            _dependencyRegistrar.Register<IErrorHandler, OfflineExceptionHandler>("OfflineErrorHandler");
            // The last four handlers use nameof, so their keys follow their class names, for
            // example "DefaultErrorHandler".
            _dependencyRegistrar.Register<IErrorHandler, DefaultApiErrorHandler>(nameof(DefaultApiErrorHandler));
            _dependencyRegistrar.Register<IErrorHandler, UrlMissingErrorHandler>(nameof(UrlMissingErrorHandler));
            _dependencyRegistrar.Register<IErrorHandler, ApiErrorHandler>(nameof(ApiErrorHandler));
            _dependencyRegistrar.Register<IErrorHandler, DefaultErrorHandler>(nameof(DefaultErrorHandler));
        }

        /// <summary>
        /// Streak calculation types, each a single one-to-one mapping registered with plain
        /// Register, plus two streak test pages.
        /// </summary>
        private void RegisterDependenciesForStreaks()
        {
            _dependencyRegistrar.Register<IStreakManager, StreakManager>();
            _dependencyRegistrar.Register<IStreakLoggingService, StreakLoggingService>();
            // IStreakBuilder resolves to CalendarWeekStreakBuilder, IStreakConditionCalculator to
            // SessionStreakConditionCalculator and IMilestoneCalculator to
            // SequenceMilestoneCalculator. Replacing a class on one of these lines changes the
            // implementation every consumer of that interface receives.
            _dependencyRegistrar.Register<IStreakBuilder, CalendarWeekStreakBuilder>();
            _dependencyRegistrar.Register<IStreakConditionCalculator, SessionStreakConditionCalculator>();
            _dependencyRegistrar.Register<IMilestoneCalculator, SequenceMilestoneCalculator>();
            _dependencyRegistrar.Register<IStreakModelFactory, StreakModelFactory>();

            // The streak engine test page is paired with its view model here, in the streak group
            // rather than in RegisterPages.
            _dependencyRegistrar.RegisterForNavigation<StreaksEngineTestPage, StreaksEngineTestPageViewModel>();
            _dependencyRegistrar.RegisterForNavigation<StreaksTileTestPage, StreaksTileTestPageViewModel>();
        }

        /// <summary>
        /// Registers the memory cache manager as a singleton and the cache assistant with plain
        /// Register. The local and persistent cache managers are in RegisterManagers, and the
        /// offline and memory cache assistants are in RegisterAssistants.
        /// </summary>
        private void RegisterDependenciesForCache()
        {
            _dependencyRegistrar.RegisterSingleton<IMemoryCacheManager, MemoryCacheManager>();
            _dependencyRegistrar.Register<ICacheAssistant, CacheAssistant>();
        }
    }
}
