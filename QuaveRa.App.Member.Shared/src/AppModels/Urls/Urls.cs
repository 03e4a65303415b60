/*
 * Holds translated URLs as a string-to-string dictionary.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.Urls
{
    public sealed class Urls
    {
        public IDictionary<string, string> TranslatedUrls { get; set; }
    }
}
