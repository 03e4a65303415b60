/*
 * Extends the classes client with calls that drop cached class data, either for one compound class
 * id or for a set of integer gym ids.
 */
using QuaveRa.Api.Gateway.Clients;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.CachedClients
{
    public interface ICachedClassesClient : IClassesClient
    {
        Task InvalidateClassAsync(string compoundClassId);

        Task InvalidateClassesForGymsAsync(IEnumerable<int> gymIds);
    }
}
