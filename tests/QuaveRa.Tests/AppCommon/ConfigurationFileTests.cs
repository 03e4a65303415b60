/*
 * Loads JSON settings files through AddNodaTimeJsonFile and checks the flat keys and raw string
 * values it yields. Each test instance gets its own empty temp folder, made in the constructor and
 * deleted with its contents in Dispose, so a test's appsettings.json never leaks into another
 * test.
 */
using System;
using System.Globalization;
using System.IO;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using QuaveRa.App.Common.Configs.Extensions;
using Xunit;

namespace QuaveRa.Tests.AppCommon
{
    public class ConfigurationFileTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "quavera-config-" + Guid.NewGuid().ToString("N"));

        public ConfigurationFileTests() => Directory.CreateDirectory(_folder);

        public void Dispose() => Directory.Delete(_folder, true);

        /// <summary>
        /// Writes the text as appsettings.json in this instance's folder and builds a configuration
        /// from it alone, so every key seen comes from this one file.
        /// </summary>
        private IConfigurationRoot Load(string json)
        {
            File.WriteAllText(Path.Combine(_folder, "appsettings.json"), json);
            return new ConfigurationBuilder()
                .AddNodaTimeJsonFile(new PhysicalFileProvider(_folder), "appsettings.json")
                .Build();
        }

        [Fact]
        public void Nested_objects_and_arrays_become_colon_keys_with_invariant_numbers()
        {
            var culture = CultureInfo.CurrentCulture;
            // German culture writes 1.5 as "1,5"; setting it makes the "1.5" check below prove
            // that numbers are read culture-free, and the finally block puts the old culture back
            // so later tests are unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var config = Load(@"{ ""Api"": { ""BaseUrl"": ""http://127.0.0.1:5080/"", ""Ratio"": 1.5, ""Retries"": 3 },
                                      ""Brands"": [ ""pguk"", { ""Id"": ""pfus"" } ],
                                      ""QrCode"": { ""RequestTimeoutMilliseconds"": ""0:00:00:05"" },
                                      ""AchievementsStartDate"": ""2021-03-01"" }");

                // Lookups ignore case: the JSON says "Api" and "BaseUrl" but "api:baseurl" finds
                // the value.
                Assert.Equal("http://127.0.0.1:5080/", config["api:baseurl"]);
                Assert.Equal("1.5", config["Api:Ratio"]);
                Assert.Equal("3", config["Api:Retries"]);
                Assert.Equal("pguk", config["Brands:0"]);
                Assert.Equal("pfus", config["Brands:1:Id"]);
                // A time-span-like string and a date string come back exactly as written, so any
                // parsing of them is left to whoever reads the setting.
                Assert.Equal("0:00:00:05", config["QrCode:RequestTimeoutMilliseconds"]);
                Assert.Equal("2021-03-01", config["AchievementsStartDate"]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void A_blank_settings_file_gives_no_settings()
        {
            // A file of only spaces yields an empty configuration rather than failing the build.
            var config = Load("  ");

            Assert.Empty(config.AsEnumerable());
        }
    }
}
