/*
 * Drives TranslationService with fakes for resource lookup, error handling, token replacement,
 * error logging and tag values, and checks what GetTranslation and ResolveProperties return,
 * report and log. Text comes from resources in this test assembly under a namespace built from the
 * category. Each test gets a new instance, so the recorded errors and log entries belong to that
 * test alone.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Services;
using Xunit;

namespace QuaveRa.Tests.AppCommon
{
    public class TranslationServiceTests
    {
        private const string Category = "TranslationTestText";

        private sealed class TestResources : ITranslationResourceInformationProvider
        {
            /// <summary>
            /// Points every category at the test assembly under "QuaveRa.Tests.AppCommon." plus the
            /// category name; a category with no resources there, such as NoSuchCategoryText, has
            /// nothing to read.
            /// </summary>
            public ResourceNamespace GetResourceNamespace(string category) => new ResourceNamespace
            {
                Assembly = typeof(TranslationServiceTests).Assembly,
                Namespace = "QuaveRa.Tests.AppCommon." + category
            };
        }

        /// <summary>
        /// Collects every error description from either method; Next waits up to ten seconds for
        /// one, so a report that arrives after GetTranslation has returned is still caught, and the
        /// test fails if none comes.
        /// </summary>
        private sealed class RecordingErrorHandler : ITranslationErrorHandler
        {
            public readonly BlockingCollection<string> Descriptions = new BlockingCollection<string>();

            public Task<ErrorResult> HandleErrorAsync(string description)
            {
                Descriptions.Add(description);
                return Task.FromResult(ErrorResult.Handled);
            }

            public ErrorResult HandleError(string description)
            {
                Descriptions.Add(description);
                return ErrorResult.Handled;
            }

            public string Next()
            {
                Assert.True(Descriptions.TryTake(out var description, TimeSpan.FromSeconds(10)), "no error was reported");
                return description;
            }
        }

        private sealed class CompanyTokens : ITokenReplacement
        {
            /// <summary>
            /// The two methods give different text so the tests can tell whether the voice path was
            /// taken.
            /// </summary>
            public string Resolve(string text) => text?.Replace("{company}", "QuaveRa");
            public string ResolveVoice(string text) => text?.Replace("{company}", "Quave Ra");
        }

        private sealed class RecordingErrorLog : IErrorLoggingService
        {
            public readonly List<(Exception, Dictionary<string, string>)> Reports = new List<(Exception, Dictionary<string, string>)>();
            public void ReportError(Exception ex, Dictionary<string, string> properties) => Reports.Add((ex, properties));
        }

        private sealed class TagValues : IErrorTagValueProvider
        {
            public string True => "True";
            public string False => "False";
            public string PushNotificationToken => "PushNotificationToken";
            public string FlushCache => "FlushCache";
            public string Translation => "Translation";
            public string Debug => "Debug";
            public string ReportMobileVersion => "ReportMobileVersion";
            public string ShareReferralCode => "ShareReferralCode";
            public string InviteBuddy => "InviteBuddy";
            public string ClearTempActivitySearchFilters => "ClearTempClassSearchFilters";
            public string VideoUrl => "VideoUrl";
        }

        private readonly RecordingErrorHandler _errors = new RecordingErrorHandler();
        private readonly RecordingErrorLog _log = new RecordingErrorLog();
        private readonly TranslationService _service;

        public TranslationServiceTests()
        {
            _service = new TranslationService(new TestResources(), _log, new ErrorTagKeyProvider(), new TagValues(), _errors, new CompanyTokens());
        }

        [Fact]
        public void A_key_is_read_from_its_category_with_tokens_resolved()
        {
            // The resource text holds the {company} token: forceUpper applies after the token is
            // resolved, voice uses ResolveVoice, and a count fills {0} in the plural form.
            Assert.Equal("Welcome to QuaveRa", _service.GetTranslation("Welcome", Category));
            Assert.Equal("WELCOME TO QUAVERA", _service.GetTranslation("Welcome", Category, forceUpper: true));
            Assert.Equal("Welcome to Quave Ra", _service.GetTranslation("Welcome", Category, voice: true));
            Assert.Equal("3 classes booked", _service.GetTranslation("Classes", Category, 3));
        }

        [Fact]
        public void A_key_missing_from_its_category_shows_the_marker()
        {
            // A key missing from a category that exists gives "!!Category.Key!!", and forceUpper
            // uppercases the whole marker.
            Assert.Equal("!!TranslationTestText.NoSuchKey!!", _service.GetTranslation("NoSuchKey", Category));
            Assert.Equal("!!TRANSLATIONTESTTEXT.NOSUCHKEY!!", _service.GetTranslation("NoSuchKey", Category, forceUpper: true));
        }

        [Fact]
        public void A_category_without_resources_shows_the_marker_and_reports_it_unless_errors_are_ignored()
        {
            Assert.Equal("!!NoSuchCategoryText.Title!!", _service.GetTranslation("Title", "NoSuchCategoryText"));
            // The category failure is reported with a description beginning with Category.Key and
            // " - ".
            Assert.StartsWith("NoSuchCategoryText.Title - ", _errors.Next());

            // With ignoreError the same failure returns null instead of the marker.
            Assert.Null(_service.GetTranslation("Title", "NoSuchCategoryText", ignoreError: true));
        }

        [Fact]
        public void A_missing_key_or_category_is_reported()
        {
            _service.GetTranslation(null, Category);
            // A null key names the category in its message; an empty category puts the key where
            // the category would go; both missing gives a message naming neither.
            Assert.Equal("No Key supplied for Category TranslationTestText", _errors.Next());

            _service.GetTranslation("Title", "");
            Assert.Equal("No Category supplied for Category Title", _errors.Next());

            _service.GetTranslation("", null);
            Assert.Equal("No Category or Key supplied", _errors.Next());
        }

        [Fact]
        public void A_text_that_cannot_be_formatted_is_shown_unformatted_and_logged_as_a_translation_error()
        {
            // "{0 classes" cannot be formatted, so the text comes back as stored, and exactly one
            // FormatException is logged.
            Assert.Equal("{0 classes", _service.GetTranslation("Broken", Category, 3));

            var (exception, properties) = Assert.Single(_log.Reports);
            Assert.IsType<FormatException>(exception);
            // The Type value is whatever TagValues.Translation returns, so the log entry is tagged
            // through the tag value provider.
            Assert.Equal("Translation", properties["Type"]);
        }

        /// <summary>
        /// The class's category is taken from this attribute, so ResolveProperties needs no
        /// category argument for it.
        /// </summary>
        [ResourceClass(Category = Category)]
        private sealed class ScreenText
        {
            [ResourceString]
            public string Title { get; set; }

            /// <summary>
            /// Key replaces the member name as the lookup key and Upper uppercases the result,
            /// giving "OPEN TODAY".
            /// </summary>
            [ResourceString(Key = "Subtitle", Upper = true)]
            public string Heading { get; set; }

            /// <summary>
            /// A private field can be marked too; ResolveProperties fills it even though nothing
            /// outside can set it.
            /// </summary>
            [ResourceString]
            private string _welcome;

            public string Welcome => _welcome;

            /// <summary>
            /// Unmarked, so it keeps its initial value.
            /// </summary>
            public string NotTranslated { get; set; } = "unchanged";
        }

        [Fact]
        public void ResolveProperties_fills_the_marked_members_from_the_class_category()
        {
            var text = new ScreenText();

            _service.ResolveProperties(text);

            Assert.Equal("Your gym", text.Title);
            Assert.Equal("OPEN TODAY", text.Heading);
            Assert.Equal("Welcome to QuaveRa", text.Welcome);
            Assert.Equal("unchanged", text.NotTranslated);
        }

        /// <summary>
        /// Has no ResourceClass attribute, so its test passes the category in explicitly.
        /// </summary>
        private sealed class PrefixedText
        {
            [ResourceString]
            public string Title { get; set; }
        }

        [Fact]
        public void ResolveProperties_puts_the_prefix_before_the_member_name()
        {
            var text = new PrefixedText();

            _service.ResolveProperties(text, Category, "Sub");

            // The prefix gives the key "SubTitle"; ScreenText shows that "Subtitle" exists in this
            // category, so the marker here means lookup is case-sensitive.
            Assert.Equal("!!TranslationTestText.SubTitle!!", text.Title);
        }
    }
}
