namespace QuaveRa.Training.Api.Contracts
{
    /// <summary>
    /// Names used when registering HttpClients
    /// </summary>
    public static class ApiNames
    {
        /// <summary>
        /// Personal Training API
        /// </summary>
        public const string PersonalTrainingApi = "Personal-Training";
        /// <summary>
        /// Personal Trainer API
        /// </summary>
        public const string PersonalTrainerApi = "Personal-Trainers";
        /// <summary>
        /// Training Plans API
        /// </summary>
        public const string TrainingPlansApi = "Training-Plans";
        /// <summary>
        /// Plans API
        /// </summary>
        public const string PlansApi = "Plans";
        /// <summary>
        /// Videos API
        /// </summary>
        public const string VideosApi = "Videos";
        /// <summary>
        /// Equipment Guides API
        /// </summary>
        public const string EquipmentGuidesApi = "Equipment-Guides";
        /// <summary>
        /// Individual Workouts API
        /// </summary>
        public const string IndividualWorkoutsApi = "Individual-Workouts";
        /// <summary>
        /// Body Parts API
        /// </summary>
        public const string BodyPartsApi = "Body-Parts";
        /// <summary>
        /// Diagnostic API
        /// </summary>
        public const string Diagnostic = "Diagnostic";
        /// <summary>
        /// Packages API
        /// </summary>
        public const string PackagesApi = "Packages";
        /// <summary>
        ///     Resources API
        /// </summary>
        public const string ResourceApi = "Resources";
    }
}
