/*
 * A dashboard tile rule: Run turns settings into TileDetails, and Priority ranks the rule.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Contracts.Dashboard
{
    public interface ITileVisibilityRule
    {
        TileDetails Details { get; }
        Task<TileDetails> Run(TileVisibilitySettings settings);
        TilePriority Priority { get; }
    }
}
