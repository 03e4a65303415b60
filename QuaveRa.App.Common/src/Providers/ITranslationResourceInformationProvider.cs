/*
 * Contract mapping a category name to its ResourceNamespace.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Common.Providers
{
    public interface ITranslationResourceInformationProvider
    {
        ResourceNamespace GetResourceNamespace(string category);
    }
}
