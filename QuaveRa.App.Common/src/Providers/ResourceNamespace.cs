/*
 * Plain data pairing an Assembly with a namespace string.
 */
using System.Reflection;

namespace QuaveRa.App.Common.Providers
{
    public class ResourceNamespace
    {
        public Assembly Assembly { get; set; }
        public string Namespace { get; set; }
    }
}
