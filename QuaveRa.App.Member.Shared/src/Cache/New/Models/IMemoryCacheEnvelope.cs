namespace QuaveRa.App.Member.Shared.Cache.New.Models
{
    /// <summary>
    /// An envelope kept in the memory cache; it holds any object.
    /// </summary>
    public interface IMemoryCacheEnvelope : ICacheEnvelope<object>
    {
    }
}
