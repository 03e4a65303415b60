/*
 * Checks that AppConfigurationBuilder writes settings into the AppConfiguration it was given,
 * layered as base values, then the selected brand's values, then process environment variables. A
 * stub provider supplies the brand, and because that brand can be changed, the same builder is
 * built twice. The second build must replace the brand values without appending list entries
 * again. These tests join a collection that runs without parallelism, since they set process-wide
 * environment variables.
 */
using System;
using NodaTime;
using QuaveRa.App.Member.Shared.Configs;
using QuaveRa.App.Member.Shared.Configs.Builders;
using QuaveRa.App.Member.Shared.Corporate;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using Xunit;

namespace QuaveRa.Tests.Shared
{
    [Collection(EnvironmentCollection.Name)]
    public class AppConfigurationBuilderTests
    {
        /// <summary>
        /// The brand is a settable property read on each GetActiveGroupBrand call, so changing it
        /// between builds switches the brand.
        /// </summary>
        private sealed class SelectedBrand : IGroupBrandProvider
        {
            public string Brand { get; set; }

            public Group GetActiveGroupBrand() => Group.Create(Brand);
        }

        [Fact]
        public void The_brand_settings_override_the_base_settings_and_environment_variables_override_both()
        {
            var configuration = new AppConfiguration();
            // The double underscore names a nested setting; the assertion reads it at
            // IdentityServer.Brands.Authority.
            Environment.SetEnvironmentVariable("MemberServicesPhoneNumber", "0123 456");
            Environment.SetEnvironmentVariable("IdentityServer__Brands__Authority", "http://127.0.0.1:5999");
            try
            {
                new AppConfigurationBuilder(configuration, new SelectedBrand { Brand = "pgsa" }).Build();
            }
            finally
            {
                // Cleared in finally so the values don't reach other tests even when Build throws.
                Environment.SetEnvironmentVariable("MemberServicesPhoneNumber", null);
                Environment.SetEnvironmentVariable("IdentityServer__Brands__Authority", null);
            }

            Assert.Equal(new LocalDate(2024, 1, 1), configuration.AchievementsStartDate);
            Assert.Equal(Duration.Zero, configuration.DateTimeAdjustment);
            Assert.Equal(0, configuration.FirstDayOfWeek);
            Assert.Equal("memberservices.sa@quavera.example", configuration.MemberServicesEmailAddress);
            Assert.Equal("0123 456", configuration.MemberServicesPhoneNumber);
            Assert.Equal("http://127.0.0.1:5999", configuration.IdentityServer.Brands.Authority);
        }

        [Fact]
        public void Building_again_for_another_brand_takes_its_values_without_repeating_list_items()
        {
            var configuration = new AppConfiguration();
            var brand = new SelectedBrand { Brand = "pguk" };
            var builder = new AppConfigurationBuilder(configuration, brand);

            builder.Build();
            Assert.Equal(1, configuration.FirstDayOfWeek);
            var brands = configuration.Brands.Count;
            var milestones = configuration.Achievements.Streaks.MilestoneIntervalSequence.Count;

            // The same configuration object and builder are reused, so the list settings counted
            // above would grow if a build appended to them rather than replacing them.
            brand.Brand = "pgsa";
            builder.Build();

            Assert.Equal(0, configuration.FirstDayOfWeek);
            Assert.Equal(brands, configuration.Brands.Count);
            Assert.Equal(milestones, configuration.Achievements.Streaks.MilestoneIntervalSequence.Count);
        }
    }

    /// <summary>
    /// Tests that set process environment variables don't run beside one another.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class EnvironmentCollection
    {
        /// <summary>
        /// Used both by the definition here and by the Collection attribute on the test class,
        /// which ties the two together.
        /// </summary>
        public const string Name = "Environment variables";
    }
}
