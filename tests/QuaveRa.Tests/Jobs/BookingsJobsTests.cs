/*
 * Drives the Bookings, Activity and Home tabs of the app on the host platform and compares what
 * the app shows with the fake server's data. Tests start signed in on home, open a tab and find a
 * sub-tab's view model by walking the tab's visual descendants. They then run commands on the main
 * thread and poll with UntilAsync until lists and flags settle. Booking goes through
 * OpenDetailsAsync and then PressBookingButtonAsync, and the outcome is read back with
 * ServerStatusAsync under a lock on steps.State, the same object the SpacesLeft helper locks.
 * Search results are grouped by day and include placeholder rows, which tests skip with
 * IsNoActivitiesPlaceholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Detail;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByGym;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Bookings.Booked;
using QuaveRa.App.Member.Shared.Views.Bookings.InductionBookings;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding;
using QuaveRa.App.Member.Shared.Views.Bookings.GymSlots;
using QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Sessions;
using QuaveRa.App.Member.Shared.Views.Sessions.Overview;
using QuaveRa.App.Member.Shared.Achievements.Badges.Views;
using QuaveRa.Host.Droid;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other, and these tests
    /// all share the static HostPlatform screen and main thread.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class BookingsJobsTests
    {
        /// <summary>
        /// One member's flow covers booking, joining a waiting list and filtering by another gym,
        /// so a failure early on stops the later steps.
        /// </summary>
        [Fact]
        public async Task a_member_books_a_class_of_the_home_gym_joins_the_waiting_list_of_a_full_one_and_finds_another_gyms_classes()
        {
            // StartOnHomeAsync with no arguments signs in the default member, whose bookings
            // ServerStatusAsync looks up under id "1001".
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            // The sub-tab view is found among the tab's descendants. Its BindingContext is cast
            // with "as", so the wait keeps going through null until the view is bound and has
            // results.
            var classes = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<ActivitiesSubTabView>().FirstOrDefault()?.BindingContext as ActivitiesSubTabViewModel,
                vm => vm?.SearchResults?.Any() == true);

            // days[0] is the first day of results, so days[2] is two days later. The test needs at
            // least three days, although this line only asserts more than one.
            var days = classes.SearchResults;
            Assert.True(days.Count > 1);
            // Placeholder rows stand for days with nothing scheduled and have no real activity, so
            // they are left out before the gym is checked.
            Assert.All(days.SelectMany(day => day).Where(a => !a.IsNoActivitiesPlaceholder), a => Assert.Equal("London Victoria", a.ScheduledActivity.Gym?.Name));
            // Gym slots belong to their own sub-tab and must not appear among classes.
            Assert.DoesNotContain(days.SelectMany(day => day), a => !a.IsNoActivitiesPlaceholder && a.IsGymSlot);

            // A spin class in two days' time has room: Book.
            var spin = days[2].First(a => a.ScheduledActivity.Name == "Spin");
            // The same list command opens both classes, and OpenDetailsAsync waits until the
            // booking button can be pressed.
            var details = await OpenDetailsAsync(classes.NavigateToActivityDetail, spin);
            await PressBookingButtonAsync(details);
            // The server status is the last booking the member holds for this class, and for a
            // class with room it must be Booked.
            Assert.Equal("Booked", await ServerStatusAsync(steps, spin));

            // Yoga flow is full but has waiting-list room: Join waiting list.
            await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.CurrentPage.Navigation.PopAsync());
            // The list object from before the first booking is used again; only its
            // ScheduledActivity id and name are needed.
            var yoga = days[2].First(a => a.ScheduledActivity.Name == "Yoga flow");
            details = await OpenDetailsAsync(classes.NavigateToActivityDetail, yoga);
            await PressBookingButtonAsync(details);
            // The same button press on a full class must create a WaitingList booking, not a
            // Booked one.
            Assert.Equal("WaitingList", await ServerStatusAsync(steps, yoga));

            // Back on the list, refreshed after the booking, Yoga flow shows as waitlisted.
            await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.CurrentPage.Navigation.PopAsync());
            // The item is looked up again by scheduled activity id on each poll, so it is still
            // found if the refresh has replaced the list's items.
            await AppSteps.UntilAsync(() => classes.SearchResults?.SelectMany(day => day).FirstOrDefault(a => a.ScheduledActivity?.Id == yoga.ScheduledActivity.Id)?.UIState,
                state => state == ActivityUIState.WaitingList);

            // Filter → By gym: the member searches "manch", ticks Manchester Piccadilly, goes back and applies.
            await HostPlatform.MainThread.InvokeAsync(() => classes.ShowFilterCommand.Execute());
            // ShownAsync returns the filter page, and its view model is kept so that later checks
            // read the same filter once the by-gym page closes.
            var filter = (ActivityFilterPageViewModel)(await AppSteps.ShownAsync<ActivityFilterPage>()).BindingContext;
            // Confirm becomes possible only after the filter has loaded, and the filter page is
            // left alone until then.
            await AppSteps.UntilAsync(() => filter.ConfirmCommand.CanExecute(), ready => ready);
            await HostPlatform.MainThread.InvokeAsync(() => filter.FilterByGymCommand.Execute());
            var byGym = await AppSteps.ShownAsync<ActivityFilterByGymPage>();
            var gyms = (ActivityFilterByGymPageViewModel)byGym.BindingContext;
            // Text is typed into the page's only PgEntry, and Single throws if there is not
            // exactly one. The text goes into the control, not the view model, so the control's
            // own binding is exercised.
            await AppSteps.TapAsync(() => AppSteps.Descendants(byGym).OfType<PgEntry>().Single().Text = "manch");
            // The wait lasts until the gym search narrows to exactly one gym, and Single then
            // takes it.
            var manchester = (await AppSteps.UntilAsync(() => gyms.Gyms?.SelectMany(g => g).ToList(), found => found?.Count == 1)).Single();
            Assert.Equal("Manchester Piccadilly", manchester.Name);
            // The tick button is found by its CommandParameter compared as object references, so
            // it must be the very gym instance from the view model's list.
            await AppSteps.TapAsync<PgSvgButton>(byGym, tick => tick.CommandParameter == (object)manchester);
            // Leaving the by-gym page with Back, not a confirm, must still carry the ticked gym
            // over to the filter page.
            await AppSteps.TapAsync(() => gyms.BackCommand.Execute(null));
            await AppSteps.ShownAsync<ActivityFilterPage>();
            // Confirm is pressed only after the filter page lists the new gym as checked and can
            // confirm.
            await AppSteps.UntilAsync(() => filter.Gyms?.Any(g => g.Name == "Manchester Piccadilly" && g.IsChecked) == true && filter.ConfirmCommand.CanExecute(), ready => ready);
            await HostPlatform.MainThread.InvokeAsync(() => filter.ConfirmCommand.Execute());
            await AppSteps.ShownAsync<BookingsTabPage>();
            // A class held only at the other gym shows that the applied filter reached the search.
            var boxfit = await AppSteps.UntilAsync(
                () => classes.SearchResults?.SelectMany(day => day).FirstOrDefault(a => a.ScheduledActivity?.Name == "Boxfit"), found => found != null);
            Assert.Equal("Manchester Piccadilly", boxfit.ScheduledActivity.Gym?.Name);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        /// <summary>
        /// Body pump two days ahead is taken to be full with no waiting-list room.
        /// </summary>
        [Fact]
        public async Task A_full_class_without_waiting_list_room_cannot_be_booked()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            var classes = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<ActivitiesSubTabView>().FirstOrDefault()?.BindingContext as ActivitiesSubTabViewModel,
                vm => vm?.SearchResults?.Any() == true);

            var pump = classes.SearchResults[2].First(a => a.ScheduledActivity.Name == "Body pump");
            await HostPlatform.MainThread.InvokeAsync(() => classes.NavigateToActivityDetail.Execute(pump));
            // The wait needs both the details page on top and the text "Fully booked", so it also
            // covers the page's content loading.
            var screen = await HostPlatform.Screen.WaitForAsync(
                pages => pages.LastOrDefault() is { Page: ActivityDetailsPage } page && page.Texts.Contains("Fully booked"), AppSteps.Wait);

            var details = (ActivityDetailsPageViewModel)screen.Last().Page.BindingContext;
            Assert.False(details.IsButtonEnabled);
            // Neither booking label may be shown. The "is ... or ..." pattern checks each text
            // against both labels.
            Assert.DoesNotContain(screen.Last().Texts, t => t is "Book class" or "Join waiting list");
            // A null status means the server holds no booking for this member and class at all.
            Assert.Null(await ServerStatusAsync(steps, pump));
        }

        [Fact]
        public async Task an_applied_class_search_is_kept_as_recent_saved_as_a_favourite_and_run_again()
        {
            // Only confirming the filter turns a search into a recent one, so the filter is
            // confirmed without any changes.
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            var classes = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<ActivitiesSubTabView>().FirstOrDefault()?.BindingContext as ActivitiesSubTabViewModel,
                vm => vm?.SearchResults?.Any() == true);

            // Filter → Show classes: the search becomes a recent one.
            await HostPlatform.MainThread.InvokeAsync(() => classes.ShowFilterCommand.Execute());
            // The filter page is awaited directly through Screen.WaitForAsync, which hands back
            // page snapshots whose last one is the top page.
            var filterScreen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ActivityFilterPage, AppSteps.Wait);
            var filter = (ActivityFilterPageViewModel)filterScreen.Last().Page.BindingContext;
            // Confirm is pressed once it can run, because before that the filter has not loaded.
            await AppSteps.UntilAsync(() => filter.ConfirmCommand.CanExecute(), ready => ready);
            await HostPlatform.MainThread.InvokeAsync(() => filter.ConfirmCommand.Execute());
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BookingsTabPage, AppSteps.Wait);

            // Saved searches: the recent search is saved as a favourite, then run again.
            await HostPlatform.MainThread.InvokeAsync(() => ((BookingsTabPageViewModel)tab.BindingContext).ShowFavouritesCommand.Execute());
            var favouritesScreen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ActivitySearchFavouritesPage, AppSteps.Wait);
            var favourites = (ActivitySearchFavouritesPageViewModel)favouritesScreen.Last().Page.BindingContext;
            // SingleOrDefault gives null while the list is empty and throws if it holds more than
            // one, so exactly one recent search must appear.
            var recent = await AppSteps.UntilAsync(() => favourites.RecentFilters?.SingleOrDefault(), r => r != null);
            // The recent search holds the default filter, which includes the member's home gym.
            Assert.Contains(recent.Filter.Gyms, gym => gym.Name == "London Victoria");
            // Each row shows its search's description.
            await AppSteps.WaitForPageAsync<ActivitySearchFavouritesPage>(p => p.Texts.Contains("London Victoria"));
            // Saving moves the search from recent to favourite.
            await HostPlatform.MainThread.InvokeAsync(() => favourites.SaveRecentSearchAsFavouriteCommand.Execute(recent));
            // Once the favourite exists, recent must already be empty, showing the search was
            // moved and not copied.
            var saved = await AppSteps.UntilAsync(() => favourites.FavoriteFilters?.SingleOrDefault(), f => f != null);
            Assert.Empty(favourites.RecentFilters);
            // The page's texts must show the saved search and not the empty-favourites message.
            await AppSteps.WaitForPageAsync<ActivitySearchFavouritesPage>(p => p.Texts.Contains("London Victoria") && !p.Texts.Contains("You have no favourite searches yet."));

            // Running the favourite goes back to the Bookings tab and runs a new class search
            // there.
            await HostPlatform.MainThread.InvokeAsync(() => favourites.NavigateToClassSearchCommand.Execute(saved));
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BookingsTabPage, AppSteps.Wait);
            // The earlier classes view model is polled, so results must load into the same sub-tab
            // and its initial loading must be over.
            await AppSteps.UntilAsync(() => classes.SearchResults?.Any() == true && !classes.IsInitialLoading, loaded => loaded);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_recent_search_saved_as_a_favourite_after_an_induction_search_leaves_no_recent_search()
        {
            // This member has an induction to book, which puts the induction tile on home.
            await using var steps = await AppSteps.StartOnHomeAsync("riley.new@example.com", "24682468");
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            var classes = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<ActivitiesSubTabView>().FirstOrDefault()?.BindingContext as ActivitiesSubTabViewModel,
                vm => vm?.SearchResults?.Any() == true);
            // A class search is confirmed first so that it becomes the one recent search.
            await ConfirmFilterAsync(classes, pages => pages.LastOrDefault()?.Page is BookingsTabPage);

            // Then an induction search, hiding unavailable sessions, from the home tile's induction page.
            var home = await steps.OpenTabAsync<HomeTabPage>();
            // The induction tile is found among the home page's descendants and is opened through
            // its tile command.
            var tile = await AppSteps.UntilAsync(() => AppSteps.Descendants(home).OfType<OnboardingBookInductionTile>().FirstOrDefault(), t => t != null);
            await AppSteps.TapAsync(() => ((OnboardingBookInductionTileViewModel)tile.BindingContext).TileTappedCommand.Execute(null));
            var inductions = (InductionBookingsPageViewModel)(await AppSteps.ShownAsync<InductionBookingsPage>()).BindingContext;
            await AppSteps.UntilAsync(() => inductions.SearchResults?.Any() == true, loaded => loaded);
            // The induction page's view model is passed where an ActivitiesSubTabViewModel is
            // expected, so the shared helper confirms an induction search with unavailable
            // sessions hidden.
            await ConfirmFilterAsync(inductions, pages => pages.LastOrDefault()?.Page is InductionBookingsPage, hideUnavailable: true);

            // Saved searches: the class search is the one recent search; saved as a favourite, it leaves none.
            tab = await steps.OpenTabAsync<BookingsTabPage>();
            // The favourites are opened from the Bookings tab obtained again after the home tab
            // was visited.
            await HostPlatform.MainThread.InvokeAsync(() => ((BookingsTabPageViewModel)tab.BindingContext).ShowFavouritesCommand.Execute());
            var favouritesScreen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ActivitySearchFavouritesPage, AppSteps.Wait);
            var favourites = (ActivitySearchFavouritesPageViewModel)favouritesScreen.Last().Page.BindingContext;
            // SingleOrDefault throws if the induction search had also become a recent search, so
            // this line checks that it did not.
            var recent = await AppSteps.UntilAsync(() => favourites.RecentFilters?.SingleOrDefault(), r => r != null);
            await HostPlatform.MainThread.InvokeAsync(() => favourites.SaveRecentSearchAsFavouriteCommand.Execute(recent));
            await AppSteps.UntilAsync(() => favourites.FavoriteFilters?.SingleOrDefault(), f => f != null);
            // The wait lasts until the saved search has left the recent list, and the list must
            // then be empty.
            Assert.Empty(await AppSteps.UntilAsync(() => favourites.RecentFilters, r => r?.Contains(recent) == false));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_books_a_gym_slot_of_the_home_gym_and_finds_another_gyms_slots()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            // The Gym slots sub-tab is opened by its tab bar title.
            await AppSteps.TapAsync<PgTabBarItem>(tab, bar => bar.Title == "Gym slots");
            // The wait needs at least one real slot on some day, because placeholder rows alone do
            // not count.
            var slots = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<GymSlotsSubTabView>().FirstOrDefault()?.BindingContext as GymSlotsSubTabViewModel,
                vm => vm?.SearchResults?.Any(day => day.Any(a => !a.IsNoActivitiesPlaceholder)) == true);

            // The third real slot is taken, and First throws if there are fewer than three.
            var slot = slots.SearchResults.SelectMany(day => day).Where(a => !a.IsNoActivitiesPlaceholder).Skip(2).First();
            // Slots and classes share the activity model, and IsGymSlot is the flag that tells
            // them apart.
            Assert.True(slot.IsGymSlot);
            var details = await OpenDetailsAsync(slots.NavigateToActivityDetail, slot);
            await PressBookingButtonAsync(details);

            // A gym slot is booked through the same details flow as a class.
            Assert.Equal("Booked", await ServerStatusAsync(steps, slot));
            Assert.Empty(steps.App.UnhandledExceptions);

            // Change gym: the member searches "manch", ticks Manchester Piccadilly and confirms; its slots show.
            await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.CurrentPage.Navigation.PopAsync());
            // Changing the gym goes through its own filter page, which is confirmed instead of
            // using Back.
            await AppSteps.TapAsync(() => slots.ChangeGymCommand.Execute());
            var page = await AppSteps.ShownAsync<GymSlotFilterPage>();
            var gyms = (GymSlotFilterPageViewModel)page.BindingContext;
            await AppSteps.TapAsync(() => AppSteps.Descendants(page).OfType<PgEntry>().Single().Text = "manch");
            var manchester = (await AppSteps.UntilAsync(() => gyms.Gyms?.SelectMany(g => g).ToList(), found => found?.Count == 1)).Single();
            // As with classes, the tick is found by the exact gym object bound as the command
            // parameter.
            await AppSteps.TapAsync<PgSvgButton>(page, tick => tick.CommandParameter == (object)manchester);
            await AppSteps.TapAsync(() => gyms.ConfirmCommand.Execute(null));
            await AppSteps.ShownAsync<BookingsTabPage>();
            // The wait lasts until every real slot belongs to the new gym, so results left over
            // from the home gym cannot satisfy it.
            var shown = await AppSteps.UntilAsync(
                () => slots.SearchResults?.SelectMany(day => day).Where(a => !a.IsNoActivitiesPlaceholder).ToList(),
                found => found?.Any() == true && found.All(a => a.ScheduledActivity.Gym?.Name == "Manchester Piccadilly"));
            Assert.All(shown, a => Assert.True(a.IsGymSlot));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task the_booked_sub_tab_shows_the_seeded_booking_and_cancelling_it_frees_the_space()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<BookingsTabPage>();
            // The Booked sub-tab is selected by its tab bar title.
            await AppSteps.TapAsync<PgTabBarItem>(tab, bar => bar.Title == "Booked");
            var booked = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<BookedSubTabView>().FirstOrDefault()?.BindingContext as BookedSubTabViewModel,
                vm => vm?.Bookings?.BookedActivities?.Any() == true);

            // Assert.Single fails unless the seed gives exactly one booked activity, and it
            // returns that activity.
            var spin = Assert.Single(booked.Bookings.BookedActivities);
            Assert.Equal("Spin", spin.ScheduledActivity.Name);
            // The booked list opens details with its own select command, and pressing the button
            // then cancels.
            var details = await OpenDetailsAsync(booked.SelectBookingCommand, spin);
            var asked = new List<HostDialog>();
            // The hook records every dialog the app raises and answers true only to "Confirm"
            // dialogs, null to the rest.
            HostDevice.DialogAnswer = dialog =>
            {
                asked.Add(dialog);
                return dialog.Kind == "Confirm" ? true : null;
            };
            // Spaces are read under the lock on steps.State, the same lock ServerStatusAsync
            // takes.
            int SpacesLeft()
            {
                lock (steps.State)
                {
                    return steps.State.AvailableSpaces(steps.State.Activity(spin.ScheduledActivity.Id));
                }
            }

            // The count is taken before the press because the assertion below is relative:
            // cancelling must add exactly one space.
            var spacesBefore = SpacesLeft();
            await PressBookingButtonAsync(details);

            // Exactly one Confirm dialog must have been raised, and its text must not contain
            // "!!".
            var confirm = Assert.Single(asked, d => d.Kind == "Confirm");
            Assert.DoesNotContain("!!", confirm.ToString());
            // ServerStatusAsync returns the latest booking row, so a cancellation must show as
            // "Cancelled" and not as the earlier "Booked".
            Assert.Equal("Cancelled", await ServerStatusAsync(steps, spin));
            Assert.Equal(spacesBefore + 1, SpacesLeft());
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task the_activity_tab_lists_the_members_visits()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<SessionsTabPage>();
            // The overview view model and its nested session list are both reached through
            // null-conditionals, so the wait covers either not being ready.
            var overview = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<SessionsOverviewSubTabView>().FirstOrDefault()?.BindingContext as SessionsOverviewSubTabViewModel,
                vm => vm?.SessionHistoryOverviewViewModel?.Sessions?.Any() == true);

            var visits = overview.SessionHistoryOverviewViewModel.Sessions;
            // Only one visit needs to be at the home gym; the rest of the list is not checked.
            Assert.Contains(visits, v => v.Gym?.Name == "London Victoria");
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_new_badge_pops_up_once_on_the_next_start_and_the_achievements_sub_tab_shows_the_visit_badges_earned()
        {
            // Jamie (one visit) signs in and skips the survey; the app's process ends; Jamie opens it again on the phone.
            await using var steps = await AppSteps.StartOnHomeAsync("jamie.patel@example.com", "87654321");
            // The restart ends the app's process, so the badge must come from state that was
            // stored, not from memory.
            await steps.RestartAsync();
            // The badge popup is recognised by its visit-count text.
            var popup = await AppSteps.WaitForPageAsync<AchievementBadgePage>(p => p.Texts.Contains("Well done! You have visited the gym 1 time."));
            Assert.Contains("Badge unlocked", popup.Texts);

            // Once the dashboard's tiles are in, one badge popup shows (one popup a session); its close returns home.
            var main = HostPlatform.Screen.Application.MainPage;
            // The wait lasts until the single HomeTabPage among the main page's descendants has
            // some TilesYou.
            await AppSteps.UntilAsync(() => AppSteps.Descendants(main).OfType<HomeTabPage>().Single().BindingContext, vm => ((HomeTabPageViewModel)vm).TilesYou.Count > 0);
            // The predicate accepts the first read, so this counts the badge pages on the modal
            // stack right now, and Single requires exactly one.
            Assert.Single(await AppSteps.UntilAsync(() => main.Navigation.ModalStack.OfType<AchievementBadgePage>().ToList(), _ => true));
            await AppSteps.TapAsync<AchievementBadgePageViewModel>(vm => vm.CloseCommand.Execute(null));
            // More than ten texts on home is the sign that the dashboard rendered after the popup
            // closed.
            await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Count > 10);

            var tab = await steps.OpenTabAsync<SessionsTabPage>();
            // The Achievements sub-tab is selected by its tab bar title.
            await AppSteps.TapAsync<PgTabBarItem>(tab, bar => bar.Title == "Achievements");
            var badges = await AppSteps.UntilAsync(
                () => AppSteps.Descendants(tab).OfType<AchievementBadgesSubTabView>().FirstOrDefault()?.BindingContext as AchievementBadgesSubTabViewModel,
                vm => vm?.Achievements?.NumberOfVisitsBadges?.Any() == true);

            // The latest visit badge must have an achieved date, and the next badge must not yet
            // have one.
            Assert.NotNull(badges.Achievements.LatestNumberOfVisitsBadge?.AchievedOn);
            Assert.Null(badges.Achievements.UpNextNumberOfVisitsBadge.AchievedOn);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_new_member_books_an_induction_from_the_home_tile()
        {
            // This member still needs an induction, and ServerStatusAsync looks up their bookings
            // under member id "1005".
            await using var steps = await AppSteps.StartOnHomeAsync("riley.new@example.com", "24682468");
            var home = await AppSteps.ShownAsync<HomeTabPage>();
            // The home tile appears after the tab loads, so it is polled for among the page's
            // descendants.
            var tile = await AppSteps.UntilAsync(() => AppSteps.Descendants(home).OfType<OnboardingBookInductionTile>().FirstOrDefault(), t => t != null);
            await AppSteps.TapAsync(() => ((OnboardingBookInductionTileViewModel)tile.BindingContext).TileTappedCommand.Execute(null));

            var page = await AppSteps.ShownAsync<InductionBookingsPage>();
            var inductions = (InductionBookingsPageViewModel)page.BindingContext;
            // Only real rows are kept, and every one of them must be an induction.
            var sessions = await AppSteps.UntilAsync(
                () => inductions.SearchResults?.SelectMany(day => day).Where(a => !a.IsNoActivitiesPlaceholder).ToList(), found => found?.Any() == true);
            Assert.All(sessions, a => Assert.Equal("Gym induction", a.ScheduledActivity.Name));

            // Tomorrow's session (today's may have started).
            var induction = inductions.SearchResults[1].First(a => !a.IsNoActivitiesPlaceholder);
            // SearchResults[1] is the second day, and First throws if that day has only a
            // placeholder.
            var details = await OpenDetailsAsync(inductions.NavigateToActivityDetail, induction);
            await PressBookingButtonAsync(details);
            // The lookup uses member id "1005" instead of the default "1001".
            Assert.Equal("Booked", await ServerStatusAsync(steps, induction, "1005"));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task A_new_member_with_an_induction_booked_is_not_asked_to_book_one()
        {
            // The regex finds this member's email and then, lazily, the first "bookings": [ after
            // it. $1 puts the matched text back and the new booking object is added right after
            // the bracket.
            await using var steps = await AppSteps.StartAsync(seed => Regex.Replace(seed, "(\"riley\\.new@example\\.com\"[\\s\\S]*?\"bookings\": \\[)",
                "$1{ \"gymId\": 1, \"entryId\": \"induct10\", \"daysAhead\": 1, \"status\": \"Booked\" }"));
            await steps.SignInAsync("riley.new@example.com", "24682468");
            // SkipSurveyToHomeAsync returns the home view model whose tile lists are read below.
            var home = await AppSteps.SkipSurveyToHomeAsync();

            var tile = await AppSteps.UntilAsync(() =>
            {
                // Both tile collections are locked before Tiles is read, so the read does not
                // overlap with code that locks those collections.
                lock (home.TilesYourGym)
                lock (home.TilesYourHealth)
                {
                    return home.Tiles?.FirstOrDefault(t => t.View == typeof(OnboardingBookInductionTile));
                }
            }, t => t != null);
            // The induction tile still exists in Tiles but is hidden because a booking is held.
            Assert.False(tile.IsVisible);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        /// <summary>
        /// Opens the filter from the given search view model, confirms it once it can run, and
        /// waits until the back predicate matches the screen. Setting hideUnavailable turns on
        /// hiding of unavailable sessions first.
        /// </summary>
        private static async Task ConfirmFilterAsync(ActivitiesSubTabViewModel classes, Func<IReadOnlyList<PageSnapshot>, bool> back, bool hideUnavailable = false)
        {
            await HostPlatform.MainThread.InvokeAsync(() => classes.ShowFilterCommand.Execute());
            var filterScreen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ActivityFilterPage, AppSteps.Wait);
            var filter = (ActivityFilterPageViewModel)filterScreen.Last().Page.BindingContext;
            await AppSteps.UntilAsync(() => filter.ConfirmCommand.CanExecute(), ready => ready);
            if (hideUnavailable)
            {
                // The toggle: its binding sets the value, then runs the command.
                await HostPlatform.MainThread.InvokeAsync(() => { filter.HideUnavailableActivities = true; filter.HideUnavailableCommand.Execute(); });
                // The toggle can make the filter busy again, so Confirm is awaited a second time
                // before it is pressed.
                await AppSteps.UntilAsync(() => filter.ConfirmCommand.CanExecute(), ready => ready);
            }

            await HostPlatform.MainThread.InvokeAsync(() => filter.ConfirmCommand.Execute());
            // Callers pass the page they expect to return to, which is the Bookings tab for
            // classes and the induction page for inductions.
            await HostPlatform.Screen.WaitForAsync(back, AppSteps.Wait);
        }

        /// <summary>
        /// Runs the given command with the activity, waits for the details page on top, and then
        /// waits until the button is enabled and no update is running.
        /// </summary>
        private static async Task<ActivityDetailsPageViewModel> OpenDetailsAsync(System.Windows.Input.ICommand open, MemberScheduledActivity activity)
        {
            await HostPlatform.MainThread.InvokeAsync(() => open.Execute(activity));
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ActivityDetailsPage, AppSteps.Wait);
            var details = (ActivityDetailsPageViewModel)screen.Last().Page.BindingContext;
            // The button can only be pressed once it is enabled and the page is not busy.
            await AppSteps.UntilAsync(() => details.IsButtonEnabled && !details.IsUpdatingActivity, ready => ready);
            return details;
        }

        /// <summary>
        /// Presses the details button and waits for the booking update to finish.
        /// </summary>
        private static async Task PressBookingButtonAsync(ActivityDetailsPageViewModel details)
        {
            await HostPlatform.MainThread.InvokeAsync(() => details.ButtonActionCommand.Execute(null));
            // The pause gives the command time to set IsUpdatingActivity, so the wait below does
            // not pass before the update has started.
            await Task.Delay(200);
            await AppSteps.UntilAsync(() => details.IsUpdatingActivity, updating => !updating);
        }

        /// <summary>
        /// Returns the status of the member's last booking for the activity, or null when the
        /// server holds none for that pair.
        /// </summary>
        private static Task<string> ServerStatusAsync(AppSteps steps, MemberScheduledActivity activity, string memberId = "1001")
        {
            var state = steps.State;
            // Bookings are read under the lock on steps.State, so the list is not read while other
            // code holding that lock changes it.
            lock (state)
            {
                // LastOrDefault picks the newest row, so after a rebooking or a cancellation the
                // latest status wins over earlier ones.
                return Task.FromResult(state.Bookings.LastOrDefault(b => b.MemberId == memberId && b.ActivityId == activity.ScheduledActivity.Id)?.Status);
            }
        }
    }
}
