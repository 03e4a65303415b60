/*
 * Opens the feedback category page modally, records the topics it lists and picks the first, which
 * brings up the feedback page. There the test sets the rating control and message editor directly
 * and reads SendFeedback.CanExecute after each change. The rules checked are that sending needs a
 * rating, that a rating of two also needs a message, and that a rating of four does not. The
 * category and rating that end up on the view model show that the controls reach it through
 * bindings.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views.Member.Feedback;
using QuaveRa.Tests.Start;
using Xunit;

namespace QuaveRa.Tests.Views
{
    /// <summary>
    /// Shares the app host collection, so it never runs in parallel with other tests on the same
    /// app.
    /// </summary>
    [Collection(AppOnHostCollection.Name)]
    public class FeedbackViewTests
    {
        [Fact]
        public async Task Feedback_is_given_on_a_picked_topic_and_a_rating_of_one_or_two_stars_needs_a_message()
        {
            await using var started = await ViewTestHelpers.StartOnWelcomePageAsync();

            var categoryPage = await ViewTestHelpers.OpenModalAsync<FeedbackCategoryPage>("PgNavigationPage/FeedbackCategoryPage");
            var topics = await ViewTestHelpers.OnMainThreadAsync(() =>
            {
                var categories = ((FeedbackCategoryPageViewModel)categoryPage.BindingContext).Categories;
                // The first category's command is run with its own parameter, as a tap would; this
                // is what navigates to the feedback page.
                categories.First().MainCommand.Execute(categories.First().MainCommandParameter);
                return categories.Select(c => (FeedbackCategory)c.MainCommandParameter).ToList();
            });
            var page = await ViewTestHelpers.ShownAsync<FeedbackPage>();

            var canSend = await ViewTestHelpers.OnMainThreadAsync(() =>
            {
                var viewModel = (FeedbackPageViewModel)page.BindingContext;
                // Single throws unless the page holds exactly one rating control and one editor.
                var rating = page.Descendants().OfType<PgRatingControl>().Single();
                var message = page.Descendants().OfType<PgEditor>().Single();

                // Read before any rating is set.
                var unrated = viewModel.SendFeedback.CanExecute();
                rating.Rating = 2;
                var lowWithoutMessage = viewModel.SendFeedback.CanExecute();
                message.Text = "The changing rooms were cold.";
                var lowWithMessage = viewModel.SendFeedback.CanExecute();
                // The message is cleared before the rating goes to four, so the last check
                // isolates a high rating with no message.
                message.Text = "";
                rating.Rating = 4;
                var highWithoutMessage = viewModel.SendFeedback.CanExecute();

                return (viewModel.Category, viewModel.Rating, unrated, lowWithoutMessage, lowWithMessage, highWithoutMessage);
            });

            // The topics are checked in the order the category page lists them.
            Assert.Equal(new[] { FeedbackCategory.OverallExperience, FeedbackCategory.Workouts, FeedbackCategory.TrainingPlans }, topics);
            Assert.Equal(FeedbackCategory.OverallExperience, canSend.Category);
            Assert.Equal(4, canSend.Rating);
            Assert.False(canSend.unrated);
            Assert.False(canSend.lowWithoutMessage);
            Assert.True(canSend.lowWithMessage);
            Assert.True(canSend.highWithoutMessage);
            Assert.Empty(started.App.UnhandledExceptions);
        }
    }
}
