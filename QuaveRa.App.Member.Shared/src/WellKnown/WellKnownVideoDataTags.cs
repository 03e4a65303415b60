namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownVideoDataTags
    {
#pragma warning disable CA1720 // Identifier contains type name
        public const string TargetKey = "Target";
        public const string CategoryKey = "Category";
        public const string MediaKey = "Media";
        public const string OrientationKey = "Orientation";
        public const string InstructorKey = "Instructor";
        public const string EquipmentKey = "Equipment";

        /// <summary>
        /// Target values contain spaces and capitals and must be matched exactly as written.
        /// </summary>
        public const string TargetBritishHeartFoundationValue = "British Heart Foundation";
        public const string TargetHomeWorkoutValue = "Home Workouts";
        public const string TargetSignatureClasses = "Signature Classes";

        public const string MediaAudio = "Audio";
        public const string OrientationLandscape = "Landscape";
        public const string OrientationPortrait = "Portrait";
        public const string InstructorNone = "None";
#pragma warning restore CA1720 // Identifier contains type name
    }
}
