using AutoMapper;
using AutoMapper.Configuration;

namespace QuaveRa.App.Member.Shared.Mapping
{
    /// <summary>
    /// Builds the app's one mapper from its mapping configurations.
    /// </summary>
    public static class MapperProvider
    {
        /// <summary>
        /// Each configuration is added as a profile, so a source/destination pair mapped in two of
        /// them is a configuration error.
        /// </summary>
        public static IMapper GetMapper(params MapperConfigurationExpression[] configurations)
        {
            var configuration = new MapperConfiguration(expression =>
            {
                ClearSourceExtensionMethods((Profile)expression);
                foreach (var profile in configurations)
                {
                    ClearSourceExtensionMethods(profile);
                    expression.AddProfile(profile);
                }
            });

            return configuration.CreateMapper();
        }

        /// <summary>
        /// AutoMapper 10 gives every configuration all System.Linq.Enumerable methods as source
        /// extension methods; on .NET 7 and later it fails to make the constrained generic ones
        /// (Max, Min, …) for the mapped types, so no mapper could be built. The mappings use none
        /// of them, so the list is emptied.
        /// </summary>
        private static void ClearSourceExtensionMethods(Profile profile) =>
            ((System.Collections.Generic.List<System.Reflection.MethodInfo>)typeof(Profile)
                .GetField("_sourceExtensionMethods", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(profile)).Clear();
    }
}
