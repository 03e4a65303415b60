namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    ///     Collection of Well known API routes
    /// </summary>
    public static class WellKnownRoutes
    {
        /// <summary>
        /// Starts with a slash, unlike the other routes, which are relative. The status probe
        /// therefore stays rooted at the host and is not nested under ApiV1Route.
        /// </summary>
        public const string StatusProbeRoute = "/statusprobe";


        /// <summary>
        ///     Root route of API
        /// </summary>
        public const string ApiV1Route = "api/v1";

        /// <summary>
        ///     Collection of Body Parts API routes
        /// </summary>
        public static class BodyParts
        {
            /// <summary>
            ///     List available body parts
            /// </summary>
            public const string Categories = "body-parts/categories";

            /// <summary>
            ///     Get workouts by body part id
            /// </summary>
            public const string Workouts = "body-parts/workouts";
        }

        /// <summary>
        ///     Collection of Diagnostic API routes
        /// </summary>
        public static class Diagnostic
        {
            /// <summary>
            ///     Force HTTP status code
            /// </summary>
            public const string StatusCode = "diagnostic/status-code";

            /// <summary>
            ///     List cultures supported by the app
            /// </summary>
            public const string Culture = "diagnostic/culture";

            /// <summary>
            ///     Retrieve the current Api Version
            /// </summary>
            public const string ApiVersion = "diagnostic/apiversion";
        }

        /// <summary>
        /// Collection of Equipment Guides API routes
        /// </summary>
        public static class EquipmentGuides
        {
            /// <summary>
            /// Retrieve the equipment guides
            /// </summary>
            public const string Root = "equipment-guides";
        }

        /// <summary>
        ///     Collection of Individual Workout API routes
        /// </summary>
        public static class IndividualWorkouts
        {
            /// <summary>
            ///     List all workouts grouped by category/sport
            /// </summary>
            public const string Categories = "individual-workouts/categories";

            /// <summary>
            ///     List all workout categories by ID
            /// </summary>
            public const string CategoriesById = "individual-workouts/{categoryId}";

            /// <summary>
            ///     Record a member completing a workout
            /// </summary>
            public const string MemberCompleted = "individualworkouts/member/completed";
        }

        /// <summary>
        /// Collection of Packages API routes
        /// </summary>
        public static class Packages
        {
            /// <summary>
            /// Retrieve the packages type
            /// </summary>
            public const string Root = "packages";

            /// <summary>
            /// Get features that need to be removed based on passed feature ids
            /// </summary>
            public const string Features = "packages/features";
        }

        /// <summary>
        ///     Collection of Personal Trainer API routes
        /// </summary>
        public static class PersonalTrainers
        {
            /// <summary>
            ///     List available personal trainers
            /// </summary>
            public const string Root = "personal-trainers";

            /// <summary>
            ///     Retrieve Personal Trainer profile
            /// </summary>
            public const string Profiles = "personal-trainers/profiles";
        }

        /// <summary>
        ///     Collection of Personal Training API routes
        /// </summary>
        public static class PersonalTraining
        {
            /// <summary>
            ///     Check if offering is available
            /// </summary>
            public const string Offering = "personal-training/offering";

            /// <summary>
            ///     Retrieve Personal Trainer profile
            /// </summary>
            public const string Profiles = "personal-training/profiles";
        }

        /// <summary>
        ///     Collection of Plans API routes
        /// </summary>
        public static class Plans
        {
            /// <summary>
            /// The Plans routes mirror the TrainingPlans routes under the shorter "plans" prefix.
            /// Segments in braces are template tokens that callers must replace with a real value
            /// before sending a request. PlanSummaries is a fixed path with no token.
            /// </summary>
            public const string PlanSummaries = "plans/summaries";
            /// <summary>
            /// The {planId} token must be filled with the plan's id. For example, plan 12 gives
            /// "plans/12". The placeholder name differs from the "{id}" used in TrainingPlans.Plan,
            /// so substitution code must use the matching name.
            /// </summary>
            public const string PlanById = "plans/{planId}";
            /// <summary>
            /// Shares the "plans/goals" prefix with Goals below. This route adds one id segment, so
            /// "plans/goals/5" returns a single goal, while "plans/goals" returns the list.
            /// </summary>
            public const string GoalById = "plans/goals/{goalId}";
            /// <summary>
            /// Literal path with no token. It lists all goals.
            /// </summary>
            public const string Goals = "plans/goals";
            /// <summary>
            /// Literal path with no token. It lists the available levels.
            /// </summary>
            public const string Levels = "plans/levels";
            /// <summary>
            /// Literal path with no token. It lists the available frequencies.
            /// </summary>
            public const string Frequencies = "plans/frequencies";
            /// <summary>
            /// Despite the plural name, this route needs a single {workoutId} value and addresses
            /// one workout.
            /// </summary>
            public const string Workouts = "plans/workouts/{workoutId}";
            /// <summary>
            /// Needs an {exerciseId} value. For example, exercise 7 gives "plans/exercises/7". Note
            /// the plural "exercises" segment, whereas TrainingPlans.Exercise uses the singular
            /// "exercise".
            /// </summary>
            public const string ExerciseById = "plans/exercises/{exerciseId}";
        }

        /// <summary>
        ///     Collection of Resource API routes
        /// </summary>
        public static class Resources
        {
            /// <summary>
            ///     Retrieve the metadata file
            /// </summary>
            public const string Metadata = "resources/metadata";
        }

        /// <summary>
        ///     Collection of Training Plans API routes
        /// </summary>
        public static class TrainingPlans
        {
            /// <summary>
            ///     Root route of the training plans
            /// </summary>
            public const string Root = "training-plans";

            /// <summary>
            ///     Get feature status
            /// </summary>
            public const string Status = "training-plans/status";

            /// <summary>
            ///     Retrieve the available goals
            /// </summary>
            public const string Goals = "training-plans/goals";

            /// <summary>
            ///     Retrieve a goal based on its id
            /// </summary>
            public const string Goal = "training-plans/goals/{id}";

            /// <summary>
            /// Lists the available levels for training plans. It has no token and can be used as
            /// is.
            /// </summary>
            public const string Levels = "training-plans/levels";

            /// <summary>
            ///     Retrieve the available frequencies
            /// </summary>
            public const string Frequencies = "training-plans/frequencies";

            /// <summary>
            ///     Retrieve training plans information
            /// </summary>
            public const string Plans = "training-plans/plans";

            /// <summary>
            ///     Retrieve a plan based on its id
            /// </summary>
            public const string Plan = "training-plans/plans/{id}";

            /// <summary>
            ///     Retrieve the member's training plan settings
            /// </summary>
            public const string MemberSettings = "training-plans/member/settings";

            /// <summary>
            ///     Retrieve the select plan for the member
            /// </summary>
            public const string MemberPlans = "training-plans/member/plans";

            /// <summary>
            ///     Retrieve a member's plan based on its id
            /// </summary>
            public const string MemberPlan = "training-plans/member/plans/{memberPlanId}";

            /// <summary>
            ///     Retrieve all workouts within the member's Training Plan
            /// </summary>
            public const string MemberWorkouts = "training-plans/member/workouts";

            /// <summary>
            ///     Retrieve an image associated with a training plan piece of content
            /// </summary>
            public const string ContentImage = "training-plans/content/images/{resourceName}";

            /// <summary>
            /// Bottom up call to get a workout by workoutId
            /// </summary>
            public const string Workout = "training-plans/workouts/{id}";

            /// <summary>
            ///     Bottom up call to get an exercise by exerciseId
            /// </summary>
            public const string Exercise = "training-plans/exercise/{id}";
        }

        /// <summary>
        ///     Collection of Video API routes
        /// </summary>
        public static class Videos
        {
            /// <summary>
            ///     Retrieve all videos
            /// </summary>
            public const string Info = "videos/info";

            /// <summary>
            ///     Retrieve top popular videos
            /// </summary>
            public const string InfoPopular = "videos/info/popular";

            /// <summary>
            ///     Retrieve the metadata file
            /// </summary>
            public const string Metadata = "videos/metadata";

            /// <summary>
            /// Fetch the member video progress
            /// </summary>
            public const string Member = "videos/member";

            /// <summary>
            /// Update the member video viewed status
            /// </summary>
            public const string MemberViewed = "videos/member/viewed";
        }
    }
}
