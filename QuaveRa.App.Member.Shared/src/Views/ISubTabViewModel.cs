namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// Feature switch value that controls this sub tab.
    /// </summary>
    public interface ISubTabViewModel
    {
        bool FeatureSwitchValue { get; }
    }
}
