/*
 * Hands out an IConfigCatClient from the ConfigCat client library.
 */
using ConfigCat.Client;

namespace QuaveRa.App.Member.Shared.Services.Configuration
{
    public interface IConfigCatClientProvider
    {
        IConfigCatClient GetClient();
    }
}
