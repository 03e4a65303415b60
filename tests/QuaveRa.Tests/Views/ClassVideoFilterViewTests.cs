/*
 * Opens the class video filter page modally, giving it a filter service resolved from the app
 * container and four hand-built videos. On the main thread it applies watched and difficulty
 * choices through the view model and records FilterInfo.Count after each one. The test then checks
 * that the watched choices replace each other, that difficulty narrows on top of them, and that
 * instructor names come out deduplicated and sorted. Because the page and the final Apply share
 * one service instance, that last check shows that closing without confirming leaves every video
 * passing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Ioc;
using Prism.Navigation;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Services.Filters.DigitalClasses;
using QuaveRa.App.Member.Shared.Views.Filters.ClassVideo;
using QuaveRa.App.Member.Shared.Views.Filters.ClassVideo.ContentViews;
using QuaveRa.Tests.Start;
using QuaveRa.Training.Api.Client.Contracts;
using Xunit;

namespace QuaveRa.Tests.Views
{
    /// <summary>
    /// Shares the app host collection, so it never runs in parallel with other tests on the same
    /// app.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class ClassVideoFilterViewTests
    {
        /// <summary>
        /// The instructor is carried only as a tag keyed Instructor; the test expects the filter's
        /// instructor names to come from these tags.
        /// </summary>
        private static VideoDataUI Video(string id, WorkoutDifficulty difficulty, bool watched, int minutes, string instructor) => new VideoDataUI
        {
            Id = id,
            Title = id,
            Difficulty = difficulty,
            IsViewed = watched,
            DurationMinutes = minutes,
            Tags = new List<TagKeyValue> { new TagKeyValue { Key = "Instructor", Value = instructor } }
        };

        [Fact]
        public async Task The_class_video_filter_counts_the_videos_each_choice_leaves_and_cancel_keeps_the_earlier_filter()
        {
            await using var started = await ViewTestHelpers.StartOnWelcomePageAsync();
            // Worked counts: a and d are watched while b and c are not, a and c are Beginner, and
            // only a is both watched and Beginner.
            var videos = new List<VideoDataUI>
            {
                Video("a", WorkoutDifficulty.Beginner, true, 10, "Sam"),
                Video("b", WorkoutDifficulty.Advanced, false, 40, "Kim"),
                Video("c", WorkoutDifficulty.Beginner, false, 20, "Sam"),
                Video("d", WorkoutDifficulty.Intermediate, true, 50, "Kim")
            };
            // The same service instance is passed to the page and later used to apply the filter,
            // so it carries whatever state the page leaves behind.
            var filterService = await ViewTestHelpers.OnMainThreadAsync(() => ContainerProvider.Container.Resolve<IClassVideoFilterService>());

            var page = await ViewTestHelpers.OpenModalAsync<ClassVideoFilterPage>("PgNavigationPage/ClassVideoFilterPage",
                new NavigationParameters { { "FilterService", filterService }, { "FilterData", videos } });

            var counts = await ViewTestHelpers.OnMainThreadAsync(() =>
            {
                var viewModel = (ClassVideoFilterPageViewModel)page.BindingContext;
                // Only visible sections are counted, and they are gathered before any choice is
                // made.
                var sections = page.Descendants().OfType<ExpandingFilterView>().Where(s => s.IsVisible).Select(s => s.ItemsSource).ToList();
                var all = viewModel.FilterInfo.Count;

                // With no choice yet, all four pass; choosing not watched leaves b and c, two.
                viewModel.SelectWatchedCommand.Execute("1");
                var notWatched = viewModel.FilterInfo.Count;
                // Switching to watched leaves a and d, also two.
                viewModel.SelectWatchedCommand.Execute("0");
                var watched = viewModel.FilterInfo.Count;
                // Only one watched option stays selected after switching, so the choices exclude
                // each other.
                var onlyOneWatchedChoice = viewModel.Watched.Count(w => w.IsSelected);

                // Beginner applied on top of watched leaves only a, one.
                viewModel.SelectDifficultyCommand.Execute(viewModel.Difficulty.Single(d => (WorkoutDifficulty)d.Item == WorkoutDifficulty.Beginner));
                var watchedBeginner = viewModel.FilterInfo.Count;
                var instructors = viewModel.Instructor.Select(i => i.Name).ToList();

                // Closing without confirming; the final assertion shows the filter is back to
                // passing every video.
                viewModel.CloseCommand.Execute(null);
                // The unnamed tuple elements sections.Count and FilterInfo.Max take the inferred
                // names Count and Max.
                return (sections.Count, viewModel.FilterInfo.Max, all, notWatched, watched, onlyOneWatchedChoice, watchedBeginner, instructors);
            });
            // An empty main-thread round trip before the assertions, giving work queued by the
            // close a turn.
            await ViewTestHelpers.OnMainThreadAsync(() => { });

            // Category has no options without categories, so four sections show: difficulty, duration,
            // equipment and instructor.
            Assert.Equal(4, counts.Count);
            // The maximum equals the four supplied videos.
            Assert.Equal(4, counts.Max);
            Assert.Equal(4, counts.all);
            Assert.Equal(2, counts.notWatched);
            Assert.Equal(2, counts.watched);
            Assert.Equal(1, counts.onlyOneWatchedChoice);
            Assert.Equal(1, counts.watchedBeginner);
            // Kim and Sam each appear twice among the videos but only once here, in sorted order.
            Assert.Equal(new[] { "Kim", "Sam" }, counts.instructors);
            // Closing without confirming puts the filter back as it was: every video passes.
            Assert.Equal(4, filterService.Apply(videos).Count());
            Assert.Empty(started.App.UnhandledExceptions);
        }
    }
}
