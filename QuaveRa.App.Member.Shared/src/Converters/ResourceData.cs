/*
 * Holds the base namespace for text resources and the assembly they live in, which is the assembly
 * of TranslateExtension.
 */
using System.Reflection;
using QuaveRa.App.Member.Shared.MarkupExtensions;

namespace QuaveRa.App.Member.Shared.Converters
{
    public static class ResourceData
    {
        public static string ResourceIdBaseNamespace => "QuaveRa.App.Member.Shared.Resources.Text";
        public static Assembly ResourceAssembly => typeof(TranslateExtension).GetTypeInfo().Assembly;
    }
}
