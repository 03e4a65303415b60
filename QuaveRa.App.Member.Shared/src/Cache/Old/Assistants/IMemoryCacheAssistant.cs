/*
 * Gets and puts memory cache envelopes by key, with ExpireAsync and two InvalidateAsync overloads,
 * one clearing everything and one a single key.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Cache.Old.Assistants
{
    public interface IMemoryCacheAssistant
    {
        Task<IMemoryCacheEnvelope> GetAsync(string cacheKey);
        Task PutAsync(string cacheKey, IMemoryCacheEnvelope source);
        Task ExpireAsync();
        Task InvalidateAsync();
        Task InvalidateAsync(string cacheKey);
    }
}
