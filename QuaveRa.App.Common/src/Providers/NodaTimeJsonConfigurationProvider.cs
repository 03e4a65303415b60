/*
 * A configuration provider that loads a JSON stream through CustomJsonConfigurationFileParser
 * instead of the stock JSON parser. Each Load replaces Data wholesale. It passes the parser
 * Json.NET settings that turn off automatic date parsing and carry NodaTime converters, including
 * the Duration converter.
 */
using System.IO;
using Microsoft.Extensions.Configuration.Json;
using Newtonsoft.Json;
using NodaTime.Serialization.JsonNet;
using QuaveRa.App.Common.Parser;
using QuaveRa.App.Common.Sources;

namespace QuaveRa.App.Common.Providers
{
    public class NodaTimeJsonConfigurationProvider : JsonConfigurationProvider
    {
        public NodaTimeJsonConfigurationProvider(NodaTimeJsonConfigurationSource  source): base(source)
        {
        }

        public override void Load(Stream stream)
        {
            var settings = new JsonSerializerSettings
            {
                DateParseHandling = DateParseHandling.None
            }.ConfigureForNodaTime(NodaTime.DateTimeZoneProviders.Tzdb);
            settings.Converters.Add(NodaConverters.DurationConverter);
            
            Data = CustomJsonConfigurationFileParser.Parse(stream, settings);
        }
    }

}
