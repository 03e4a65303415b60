/*
 * Selects a class-video listing variant: new, signature or popular.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum ClassVideosPageType
    {
        New,
        Signature,
        Popular
    }
}
