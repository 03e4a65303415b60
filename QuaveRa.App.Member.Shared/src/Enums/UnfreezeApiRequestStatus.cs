/*
 * The two phases of an unfreeze API request: starting and finished.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum UnfreezeApiRequestStatus
    {
        Starting, Finished
    }
}
