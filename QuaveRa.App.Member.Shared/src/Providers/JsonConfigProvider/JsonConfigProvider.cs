/*
 * Loads a JSON configuration embedded as a manifest resource in the assembly that defines
 * ConfigValues and deserializes it to T; an absent resource yields default(T).
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using QuaveRa.App.Member.Shared.Brand.Resources.XamlResources;

namespace QuaveRa.App.Member.Shared.Providers.JsonConfigProvider
{
    public class JsonConfigProvider : IJsonConfigProvider
    {
        public T GetConfig<T>(string resourceId)
        {
            var resourceAssembly = typeof(ConfigValues).Assembly;

            // Manifest names carry the assembly name as a prefix, so assembly A and id
            // Resources.Config.X.json give A.Resources.Config.X.json.
            var fullResourceId = $"{resourceAssembly.GetName().Name}.{resourceId}";
            if (!resourceAssembly.GetManifestResourceNames().Contains(fullResourceId)) return default(T);

            using (var resource = resourceAssembly.GetManifestResourceStream(fullResourceId))
            {
                if (resource == null) return default(T);

                using (var reader = new StreamReader(resource))
                {
                    var jsonConfig = reader.ReadToEnd();
                    return JsonConvert.DeserializeObject<T>(jsonConfig);
                }
            }
        }
    }
}
