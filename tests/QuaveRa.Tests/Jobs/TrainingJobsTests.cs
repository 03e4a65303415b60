/*
 * Drives the Training area end to end from app start against the in-process API server. Tests open
 * the Training tab's sub-tabs or the home page's tiles and execute view-model commands through
 * AppSteps.TapAsync. Because loading and navigation finish asynchronously, every outcome is
 * awaited with AppSteps.UntilAsync or a wait for a page. Private helpers build up the recurring
 * flows: choosing a sub-tab, opening the first body part, the plan questionnaire (goal, About you,
 * frequency) and the plan settings. Checks read view-model state, the MediaManager playback queue,
 * the texts the screen describes and the server's member record, and each test ends by asserting
 * no unhandled exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MediaManager;
using QuaveRa.App.Member.Shared.EquipmentGuides.CategoryPage;
using QuaveRa.App.Member.Shared.EquipmentGuides.Tiles;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.PersonalTraining.Pages;
using QuaveRa.App.Member.Shared.PopupDialog;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.PersonalTrainer;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.DigitalClasses;
using QuaveRa.App.Member.Shared.Views.HomeWorkout;
using QuaveRa.App.Member.Shared.Views.WorkoutVideo;
using QuaveRa.App.Member.Shared.Views.Favourites;
using QuaveRa.App.Member.Shared.Views.Filters.ClassVideo;
using QuaveRa.App.Member.Shared.Views.Filters.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Views.IndividualWorkouts;
using QuaveRa.App.Member.Shared.Views.Training;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.AboutYou;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SetGoal;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SetFrequency;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.SubTab;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout;
using QuaveRa.Host.Droid;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    /// <summary>The Training area's jobs (18-23), driven from the program's start against the in-process ApiServer.</summary>
    [Collection(AppOnHostCollection.Name)]
    public class TrainingJobsTests
    {
        /// <summary>Taps the Training tab's sub-tab header with this title and returns its view model once shown.</summary>
        private static async Task<TViewModel> SubTabAsync<TViewModel>(TrainingTabPage tab, string title) where TViewModel : class
        {
            // Taps the tab bar item whose Title matches; a missing title leaves the later wait
            // unmet.
            await AppSteps.TapAsync<PgTabBarItem>(tab, bar => bar.Title == title);
            // The sub-tab's content is built after the tap, so the tab's visual descendants are
            // polled until some view is bound to the wanted view model type; the first such view
            // wins.
            return await AppSteps.UntilAsync(() => AppSteps.Descendants(tab).OfType<View>().Select(v => v.BindingContext).OfType<TViewModel>().FirstOrDefault(), vm => vm != null);
        }

        /// <summary>Opens the Training tab's Workouts sub-tab and the first body part; returns the tab, the workout list and its workouts once shown.</summary>
        private static async Task<(TrainingTabPage Tab, IndividualWorkoutsPageViewModel List, IList<IndividualWorkoutSummary> Shown)> OpenFirstBodyPartAsync(AppSteps steps)
        {
            var tab = await steps.OpenTabAsync<TrainingTabPage>();
            var workouts = await SubTabAsync<IndividualWorkoutsSubTabViewModel>(tab, "Workouts");
            // Categories load from the server after the sub-tab appears, so the first one is taken
            // only once the list is non-empty.
            var categories = await AppSteps.UntilAsync(() => workouts.Categories, c => c?.Count > 0);
            await AppSteps.TapAsync(() => workouts.SelectCategoryCommand.Execute(categories[0]));
            var list = (IndividualWorkoutsPageViewModel)(await AppSteps.ShownAsync<IndividualWorkoutsPage>()).BindingContext;
            // Returns only once the chosen body part's workouts have loaded; the tab goes back to
            // callers that later need its Favourites command.
            var shown = await AppSteps.UntilAsync(() => list.Workouts, w => w?.Count > 0);
            return (tab, list, shown);
        }

        [Fact]
        public async Task a_member_picks_an_on_demand_category_favourites_a_class_plays_it_and_the_server_counts_the_view()
        {
            // Starts already signed in and on the home page, unlike the Account tests which sign
            // in themselves.
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<TrainingTabPage>();
            var atHome = await SubTabAsync<DigitalClassesSubTabViewModel>(tab, "At home");
            var categories = await AppSteps.UntilAsync(() => atHome.WorkoutCategories, c => c?.Count > 0);
            var category = categories.Last();

            // The command takes the category's Id, not the category object.
            await AppSteps.TapAsync(() => atHome.SelectCategoryCommand.Execute(category.Id));
            var classes = (DigitalClassesPageViewModel)(await AppSteps.ShownAsync<DigitalClassesPage>()).BindingContext;
            var videos = await AppSteps.UntilAsync(() => classes.Workouts, w => w?.Count > 0);
            var video = videos[0];
            await AppSteps.TapAsync(() => classes.FavouriteButtonCommand.Execute(video));
            // Waits on the same summary object that was passed to the command, so the favourite
            // flag must be set in place on it.
            await AppSteps.UntilAsync(() => video.IsFavourite, on => on);
            await AppSteps.TapAsync(() => classes.ViewWorkoutCommand.Execute(video));
            // The player is recognised by its view model type rather than its page type.
            var player = (XamarinMediaManagerPageViewModel)(await HostPlatform.Screen.WaitForAsync(
                pages => pages.LastOrDefault()?.Page.BindingContext is XamarinMediaManagerPageViewModel, AppSteps.Wait)).Last().Page.BindingContext;

            // Playback is checked through MediaManager: the queue's current item must be this
            // video's URL.
            await AppSteps.UntilAsync(() => CrossMediaManager.Current.Queue.Current?.MediaUri, uri => uri == video.Url);
            Assert.True(CrossMediaManager.Current.IsPlaying());
            await AppSteps.TapAsync(() => player.CloseVideoCommand.Execute(null));
            await AppSteps.ShownAsync<DigitalClassesPage>();
            var member = steps.State.MemberByEmail("alex.morgan@example.com");
            // The server's view log must hold exactly one record for this video's id; a duplicate
            // count would leave the condition unmet.
            await AppSteps.UntilAsync(() => member.VideosViewed.Count(v => (string)v["videoId"] == video.Id), n => n == 1);

            // Filter, one difficulty, Confirm: back on the page, only that difficulty's classes are listed.
            var level = videos.Last().Difficulty;
            // Without a mix of difficulties the filter check below would pass even if filtering
            // did nothing.
            Assert.Contains(videos, v => v.Difficulty != level);
            await AppSteps.TapAsync(() => classes.FilterButtonCommand.Execute(null));
            var filter = (ClassVideoFilterPageViewModel)(await AppSteps.ShownAsync<ClassVideoFilterPage>()).BindingContext;
            await AppSteps.TapAsync(() =>
            {
                // Exactly one filter option must wrap this difficulty; selecting it and confirming
                // happen in one tap.
                filter.SelectDifficultyCommand.Execute(filter.Difficulty.Single(d => (WorkoutDifficulty)d.Item == level));
                filter.ConfirmCommand.Execute();
            });
            await AppSteps.ShownAsync<DigitalClassesPage>();
            // Every listed class must now have the chosen difficulty, and the list must not be
            // empty.
            await AppSteps.UntilAsync(() => classes.Workouts, w => w?.Count > 0 && w.All(v => v.Difficulty == level));

            // The Signature classes page shows its videos.
            await AppSteps.TapAsync(() => classes.BackCommand.Execute(null));
            await AppSteps.ShownAsync<TrainingTabPage>();
            // Depends on a category whose Id is exactly "Signature Classes"; First throws if none
            // exists.
            await AppSteps.TapAsync(() => atHome.SelectCategoryCommand.Execute(categories.First(c => c.Id == "Signature Classes").Id));
            // Both category pages are the same page type, so the predicate skips the earlier page
            // still bound to the first view model.
            var signature = (DigitalClassesPageViewModel)(await AppSteps.ShownAsync<DigitalClassesPage>(p => p.BindingContext != classes)).BindingContext;
            await AppSteps.UntilAsync(() => signature.Workouts, w => w?.Count > 0);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_opens_a_body_part_marks_a_workout_complete_and_the_server_holds_it()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var (_, list, shown) = await OpenFirstBodyPartAsync(steps);

            // Filter, one difficulty, Confirm: back on the list, only that difficulty's workouts are listed.
            var level = shown.Last().Difficulty;
            // Same precondition as the class filter: the body part must list more than one
            // difficulty.
            Assert.Contains(shown, w => w.Difficulty != level);
            await AppSteps.TapAsync(() => list.FilterButtonTappedCommand.Execute(null));
            var filter = (IndividualWorkoutsFilterPageViewModel)(await AppSteps.ShownAsync<IndividualWorkoutsFilterPage>()).BindingContext;
            await AppSteps.TapAsync(() =>
            {
                filter.SelectDifficultyCommand.Execute(filter.Difficulty.Single(d => (WorkoutDifficulty)d.Item == level));
                filter.ConfirmCommand.Execute();
            });
            await AppSteps.ShownAsync<IndividualWorkoutsPage>();
            // shown is replaced by the filtered list, so shown[0] below is a workout of the chosen
            // difficulty.
            shown = await AppSteps.UntilAsync(() => list.Workouts, w => w?.Count > 0 && w.All(x => x.Difficulty == level));

            await AppSteps.TapAsync(() => list.WorkoutTappedCommand.Execute(shown[0]));
            var workout = (TrainingPlansWorkoutPageViewModel)(await AppSteps.ShownAsync<TrainingPlansWorkoutPage>()).BindingContext;
            // The complete command becomes executable only once the workout has loaded.
            await AppSteps.UntilAsync(() => workout.WorkoutCompleteCommand.CanExecute(null), ok => ok);
            await AppSteps.TapAsync(() => workout.WorkoutCompleteCommand.Execute(null));
            await AppSteps.ShownAsync<IndividualWorkoutsPage>();

            var member = steps.State.MemberByEmail("alex.morgan@example.com");
            await AppSteps.UntilAsync(() => member.CompletedWorkouts.Count, n => n > 0);
            // The most recent completion on the server must be the workout just marked.
            Assert.Equal(shown[0].WorkoutId, (string)member.CompletedWorkouts.Last()["workoutId"]);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        /// <summary>Picks the frequency answer at the index on the frequency page on top and confirms it.</summary>
        private static async Task ConfirmFrequencyAsync(int answer)
        {
            var frequency = (TrainingSetFrequencyPageViewModel)(await AppSteps.ShownAsync<TrainingSetFrequencyPage>()).BindingContext;
            await AppSteps.TapAsync(() =>
            {
                // Sets the answer's flag, then runs the selection command so the view model reacts
                // to it; index 0 is the first answer, 2 the third.
                frequency.Answers[answer].IsSelected = true;
                frequency.ItemSelectedCommand.Execute(null);
            });
            // Confirm stays disabled until the selection has been processed.
            await AppSteps.UntilAsync(() => frequency.ConfirmCommand.CanExecute(null), ok => ok);
            await AppSteps.TapAsync(() => frequency.ConfirmCommand.Execute(null));
        }

        /// <summary>On the About you page: the first answer to each question, then Next.</summary>
        private static async Task AnswerAboutYouAsync()
        {
            var aboutYou = (TrainingAboutYouPageViewModel)(await AppSteps.ShownAsync<TrainingAboutYouPage>()).BindingContext;
            await AppSteps.TapAsync(() =>
            {
                foreach (var question in aboutYou.Answers)
                {
                    // Clears every answer before choosing the first, so that a second run of the
                    // questionnaire still leaves one choice per question.
                    question.ToList().ForEach(a => a.IsSelected = false);
                    question[0].IsSelected = true;
                }

                aboutYou.ItemSelectedCommand.Execute(null);
                aboutYou.NextCommand.Execute(null);
            });
        }

        /// <summary>Opens the plan's settings from the In the gym sub-tab once they have loaded.</summary>
        private static async Task<TrainingPlansSettingsPageViewModel> OpenPlanSettingsAsync(TrainingPlansSubTabViewModel inGym)
        {
            // The settings page loads the goal and frequency after it is shown; callers get it
            // only once both are set.
            await AppSteps.TapAsync(() => inGym.PlanModel.ShowSettingsCommand.Execute());
            var settings = (TrainingPlansSettingsPageViewModel)(await AppSteps.ShownAsync<TrainingPlansSettingsPage>()).BindingContext;
            await AppSteps.UntilAsync(() => settings.Goal != null && settings.Frequency != null, ok => ok);
            return settings;
        }

        /// <summary>Waits until the In the gym sub-tab is on screen, nothing over it, showing the plan's weeks with this many workouts each.</summary>
        private static Task WeeksShownAsync(TrainingPlansSubTabViewModel inGym, int workoutsAWeek) =>
            AppSteps.UntilAsync(() => HostPlatform.Screen.CurrentPage is TrainingTabPage && inGym.PlanVisible
                && inGym.PlanModel.WeeklyPlans?.Count > 0 && inGym.PlanModel.WeeklyPlans.All(w => w.Workouts.Count == workoutsAWeek), ok => ok);

        [Fact]
        public async Task a_member_creates_a_training_plan_sees_the_chosen_workouts_a_week_changes_the_frequency_and_the_goal_and_removes_the_plan()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tab = await steps.OpenTabAsync<TrainingTabPage>();
            var inGym = await SubTabAsync<TrainingPlansSubTabViewModel>(tab, "In the gym");
            // Plan creation starts from the goal list, which loads from the server.
            var goals = await AppSteps.UntilAsync(() => inGym.CreatePlanModel.Goals, g => g?.Count > 0);

            await AppSteps.TapAsync(() => inGym.CreatePlanModel.SelectGoalCommand.Execute(goals[0].Id));
            await AnswerAboutYouAsync();
            await ConfirmFrequencyAsync(0);
            // Worked example: answer 0 on the frequency page gives weeks of one workout each,
            // stored on the server as frequencyId "1".
            await WeeksShownAsync(inGym, 1);
            var member = steps.State.MemberByEmail("alex.morgan@example.com");
            Assert.Equal("1", (string)member.PlanSettings["frequencyId"]);
            // Exactly one of the member's plans is active after creation.
            Assert.Single(member.MemberPlans, p => (bool)p["active"]);

            // Change: "3 times a week" on the frequency page opened from the plan's settings.
            var settings = await OpenPlanSettingsAsync(inGym);
            await AppSteps.TapAsync(() => settings.EditCommand.Execute(null));
            // Answer 2 gives three workouts a week and frequencyId "3", as checked next.
            await ConfirmFrequencyAsync(2);
            await WeeksShownAsync(inGym, 3);
            Assert.Equal("3", (string)member.PlanSettings["frequencyId"]);

            // Update: another goal, confirmed, then the questions and the frequency again: the new plan has that goal.
            settings = await OpenPlanSettingsAsync(inGym);
            await AppSteps.TapAsync(() => settings.UpdateCommand.Execute(null));
            var setGoal = (TrainingSetGoalPageViewModel)(await AppSteps.ShownAsync<TrainingSetGoalPage>()).BindingContext;
            // The first goal offered on the set-goal page is used as the new goal.
            var otherGoal = (await AppSteps.UntilAsync(() => setGoal.CreatePlanModel.Goals, g => g?.Count > 0))[0];
            await AppSteps.TapAsync(() => setGoal.CreatePlanModel.SelectGoalCommand.Execute(otherGoal.Id));
            // Picking a goal for an existing plan opens a confirmation popup, which is accepted
            // next.
            await AppSteps.ShownAsync<PopupDialogPage>();
            await AppSteps.TapAsync<PopupDialogPageViewModel>(vm => vm.ActionCommand.Execute(null));
            await AnswerAboutYouAsync();
            // Answer 2 again, so the rebuilt plan keeps three workouts a week and the settings
            // page shows it below.
            await ConfirmFrequencyAsync(2);
            // Waits for the tab to be back on top with the plan's selected goal matching the new
            // one.
            await AppSteps.UntilAsync(() => HostPlatform.Screen.CurrentPage is TrainingTabPage && inGym.PlanModel.SelectedGoal?.Id == otherGoal.Id, ok => ok);
            Assert.Equal(otherGoal.Id, (string)member.PlanSettings["goalId"]);

            settings = await OpenPlanSettingsAsync(inGym);
            Assert.Contains("3 times a week", HostPlatform.Screen.Describe().Last().Texts);
            // Removal also asks for confirmation through a popup.
            await AppSteps.TapAsync(() => settings.RemoveCommand.Execute(null));
            await AppSteps.ShownAsync<PopupDialogPage>();
            await AppSteps.TapAsync<PopupDialogPageViewModel>(vm => vm.ActionCommand.Execute(null));
            // The explanation view, which offers "Create your plan", replaces the plan once it is
            // removed.
            await AppSteps.UntilAsync(() => HostPlatform.Screen.CurrentPage is TrainingTabPage && inGym.ExplanationVisible, ok => ok);
            Assert.Contains("Create your plan", HostPlatform.Screen.Describe().Last().Texts);
            // No plan of the member stays active on the server.
            Assert.DoesNotContain(member.MemberPlans, p => (bool)p["active"]);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    
        [Fact]
        public async Task a_member_favourites_a_workout_and_finds_it_among_the_favourites()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var (tab, list, shown) = await OpenFirstBodyPartAsync(steps);
            await AppSteps.TapAsync(() => list.FavouriteTappedCommand.Execute(shown[0]));
            await AppSteps.UntilAsync(() => shown[0].IsFavourite, on => on);
            await AppSteps.TapAsync(() => list.BackCommand.Execute(null));
            await AppSteps.ShownAsync<TrainingTabPage>();

            // The Favourites command belongs to the tab's own view model, not to a sub-tab.
            await AppSteps.TapAsync(() => ((TrainingTabPageViewModel)tab.BindingContext).FavouritesCommand.Execute(null));
            var favourites = (FavouritesPageViewModel)(await AppSteps.ShownAsync<FavouritesPage>()).BindingContext;
            // Favourites are grouped; the groups are flattened and only workout summaries are
            // kept.
            var listed = await AppSteps.UntilAsync(() => favourites.Items?.SelectMany(g => g).OfType<IndividualWorkoutSummary>().ToList(), w => w?.Count > 0);
            // Exactly one favourite workout is listed, and it is the one just marked.
            Assert.Equal(shown[0].WorkoutId, Assert.Single(listed).WorkoutId);

            // Opened from the favourites and unfavourited on its page, the workout is gone from them on coming back.
            await AppSteps.TapAsync(() => favourites.IndividualWorkoutTappedCommand.Execute(listed[0]));
            var workout = (TrainingPlansWorkoutPageViewModel)(await AppSteps.ShownAsync<TrainingPlansWorkoutPage>()).BindingContext;
            // The workout page's favourite command is available only once the page has loaded.
            await AppSteps.UntilAsync(() => workout.FavouriteTappedCommand.CanExecute(null), ok => ok);
            await AppSteps.TapAsync(() => workout.FavouriteTappedCommand.Execute(null));
            await AppSteps.UntilAsync(() => workout.IndividualWorkout.IsFavourite, on => !on);
            await AppSteps.TapAsync(() => workout.BackCommand.Execute(null));
            await AppSteps.ShownAsync<FavouritesPage>();
            // Items may be null while reloading, which counts as zero here.
            await AppSteps.UntilAsync(() => favourites.Items?.SelectMany(g => g).OfType<IndividualWorkoutSummary>().Count() ?? 0, n => n == 0);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    
        /// <summary>The dashboard tile whose view model is a TViewModel, once the home page shows it.</summary>
        private static Task<TViewModel> TileAsync<TViewModel>() where TViewModel : class =>
            AppSteps.UntilAsync(() => AppSteps.Descendants(HostPlatform.Screen.CurrentPage).OfType<View>().Select(v => v.BindingContext).OfType<TViewModel>().FirstOrDefault(), vm => vm != null);

        [Fact]
        public async Task a_member_opens_an_equipment_guide_and_plays_a_machine_video()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tile = await TileAsync<EquipmentGuidesTileViewModel>();
            var equipment = await AppSteps.UntilAsync(() => tile.Equipment, e => e?.Count > 0);

            // The tile's command takes the equipment category itself.
            await AppSteps.TapAsync(() => tile.TileTappedCommand.Execute(equipment[0]));
            var category = (EquipmentCategoryPageViewModel)(await AppSteps.ShownAsync<EquipmentCategoryPage>()).BindingContext;
            // The first machine of the first category is the one whose video must play.
            var machine = equipment[0].Machines[0];
            await AppSteps.TapAsync(() => category.SelectMachineCommand.Execute(machine));
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is PgVideoPlayerPage, AppSteps.Wait);

            // As with classes, playback is proven by the MediaManager queue holding the machine's
            // video URL.
            await AppSteps.UntilAsync(() => CrossMediaManager.Current.Queue.Current?.MediaUri, uri => uri == machine.VideoUrl);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_lists_the_personal_trainers_of_the_gym_opens_a_profile_and_asks_to_write_an_email()
        {
            await using var steps = await AppSteps.StartOnHomeAsync();
            var tile = await TileAsync<PersonalTrainerTileViewModel>();

            await AppSteps.TapAsync(() => tile.TileTappedCommand.Execute(null));
            var list = (PersonalTrainerListPageViewModel)(await AppSteps.ShownAsync<PersonalTrainerListPage>()).BindingContext;
            // ToList runs on each poll so that the count reflects the current contents.
            var trainers = await AppSteps.UntilAsync(() => list.PersonalTrainerDisplayData.ToList(), t => t.Count > 0);
            // The tap command reads the current selection, so SelectedItem is set before it runs.
            await AppSteps.TapAsync(() => { list.SelectedItem = trainers[0]; list.TappedItemCommand.Execute(null); });
            var page = await AppSteps.ShownAsync<PersonalTrainerDetailsPage>();
            // The details page must show the trainer's full name somewhere on screen.
            Assert.Contains(trainers[0].FullName, HostPlatform.Screen.Describe().Last().Texts);

            // Contact me, then e-mail: the host has no mail composer (Essentials' is Android code), so the app names the address.
            HostDevice.DialogAnswer = dialog => dialog.Kind == "ActionSheet" ? "Send an email" : null;
            // The contact button is found by its AutomationId inside the details page.
            await AppSteps.TapAsync<Button>(page, button => button.AutomationId == "footerContactButton");
            // Waits for the host to record the alert and returns its full text.
            var alert = await AppSteps.AskedAsync("Alert: Not supported");

            // The action sheet is recorded with its options in brackets, in the order offered.
            Assert.Contains("[Send a text message, Send an email, Cancel]", HostDevice.Asked.Single(a => a.StartsWith("ActionSheet")));
            // The alert must end with the trainer's email address from the page's view model and a
            // single OK button.
            Assert.EndsWith("Please contact the trainer on " + ((PersonalTrainerDetailsPageViewModel)page.BindingContext).PersonalTrainer.ContactDetails.EmailAddress + ". [OK]", alert);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
