/*
 * Contract for buddies settings exposing one integer property, Unlimited.
 */
namespace QuaveRa.App.Common.Configs.DataModels.Buddies
{
    public interface IBuddiesConfig
    {
        int Unlimited { get; set; }
    }
}
