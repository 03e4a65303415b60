/*
 * Asynchronously sets which Group is the active group brand.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Corporate.Services
{
    public interface IGroupBrandManager
    {
        Task UpdateActiveGroupBrand(Group groupBrand);
    }
}
