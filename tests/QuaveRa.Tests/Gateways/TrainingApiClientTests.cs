/*
 * Tests the training API clients through the recording fake handler. Plans builds a
 * TrainingPlansClient over a fresh Plumbing, the training ApiRequestPreprocessor with Plumbing in
 * all five slots, and ApiResponseProcessor. The tests check four things: a null plan filter leaves
 * the query out; a member-plan update is a PATCH to an escaped id with the change in the JSON
 * body; an array filter becomes repeated query keys; and a 404 raises NotFoundException whose
 * Message is the server's message.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Gateway.Clients;
using QuaveRa.Training.Api.Gateway.Exceptions;
using Xunit;

namespace QuaveRa.Tests.Gateways
{
    public class TrainingApiClientTests
    {
        private static TrainingPlansClient Plans(RecordingHandler handler)
        {
            var plumbing = new Plumbing(handler);
            return new TrainingPlansClient(plumbing, new ApiRequestPreprocessor(plumbing, plumbing, plumbing, plumbing, plumbing), new ApiResponseProcessor());
        }

        [Fact]
        public async Task Member_workouts_without_a_plan_ask_for_all_of_them()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "[]");

            // A null plan id must give the bare workouts route with no query string.
            var workouts = await Plans(handler).GetTrainingPlanMemberWorkoutsAsync(null);

            var request = handler.Requests.Single();
            Assert.Equal(HttpMethod.Get, request.Method);
            Assert.Equal("http://127.0.0.1:5999/api/v1/training-plans/member/workouts", request.RequestUri.AbsoluteUri);
            // The body "[]" should come back as an empty collection.
            Assert.Empty(workouts);
        }

        [Fact]
        public async Task Cancelling_a_member_plan_patches_it_by_id_with_the_update()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "{\"memberPlanId\":\"MP 1\",\"active\":false,\"planId\":\"P1\",\"name\":\"Plan 1\",\"startedOn\":\"2024-03-04\"}");

            // The plan id holds a space, which the path segment must carry as %20.
            var plan = await Plans(handler).UpdateTrainingPlanMemberPlanAsync("MP 1", new TrainingPlanMemberPlanUpdateData { Active = false });

            var request = handler.Requests.Single();
            Assert.Equal(HttpMethod.Patch, request.Method);
            Assert.Equal("http://127.0.0.1:5999/api/v1/training-plans/member/plans/MP%201", request.RequestUri.AbsoluteUri);
            // Spaces are stripped and case is ignored, so the check holds whatever spacing and
            // casing the serializer uses for the active flag.
            Assert.Contains("\"active\":false", handler.Bodies.Single().Replace(" ", ""), System.StringComparison.OrdinalIgnoreCase);
            Assert.False(plan.Active);
        }

        [Fact]
        public async Task Viewed_videos_repeat_the_target_filter_and_a_missing_resource_throws()
        {
            var handler = new RecordingHandler(HttpStatusCode.OK, "[]");
            var plumbing = new Plumbing(handler);
            var videos = new VideosClient(plumbing, new ApiRequestPreprocessor(plumbing, plumbing, plumbing, plumbing, plumbing), new ApiResponseProcessor());

            await videos.GetMemberVideosViewedAsync(new[] { "Home", "Gym" });
            // Each array element becomes its own targets= pair, in the order given: Home and then
            // Gym.
            Assert.Equal("http://127.0.0.1:5999/api/v1/videos/member/viewed?targets=Home&targets=Gym", handler.Requests.Single().RequestUri.AbsoluteUri);

            var missing = new RecordingHandler(HttpStatusCode.NotFound, "{\"errorCode\":\"T404\",\"message\":\"GoalNotFound\"}");
            var error = await Assert.ThrowsAsync<NotFoundException>(() => Plans(missing).GetTrainingPlanGoalAsync("g9"));
            // The server's message field, not its errorCode, becomes the exception's Message.
            Assert.Equal("GoalNotFound", error.Message);
            // The failed call was still sent and recorded, with the goal id placed in the path.
            Assert.Equal("http://127.0.0.1:5999/api/v1/training-plans/goals/g9", missing.Requests.Single().RequestUri.AbsoluteUri);
        }
    }
}
