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
                foreach (var profile in configurations)
                {
                    expression.AddProfile(profile);
                }
            });

            return configuration.CreateMapper();
        }
    }
}
