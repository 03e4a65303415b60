/*
 * Buddies settings with a single integer value named Unlimited.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Buddies
{
    public class BuddiesConfig : IBuddiesConfig
    {
        public int Unlimited { get; set; }
    }
}
