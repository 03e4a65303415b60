namespace QuaveRa.Api.Contracts.Extensions
{
    public static class ClassDataExtensions
    {

        /// <summary>
        /// Determines is a ClassData instance is a QuaveRa "Gym Access" slot
        /// </summary>
        /// <returns>Returns <code>True</code> if the class data passed is a GymAccess Class</returns>
        public static bool IsGymAccessSlot(this ClassData classData)
        {
            // A null classData yields false rather than throwing.
            return classData?.ClassType == ClassTypeData.GymAccess;
        }
    }
}
