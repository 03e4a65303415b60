/*
 * Says whether an upgrade is available and gives its URL.
 */
namespace QuaveRa.App.Member.Shared.Models.Member
{
    public class UpgradeOptionModel
    {
        public bool IsUpgradeAvailable { get; set; }
        
        public string Url { get; set; }
    }
}
