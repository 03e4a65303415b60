namespace QuaveRa.App.Member.Shared.Actions.Activity
{
    /// <summary>
    /// The action offered while the device is offline; the action factory asks it before the
    /// others.
    /// </summary>
    public interface IOfflineScheduledActivityAction : IScheduledActivityAction
    {
    }
}
