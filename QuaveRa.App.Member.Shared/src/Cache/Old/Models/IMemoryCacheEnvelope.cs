namespace QuaveRa.App.Member.Shared.Cache.Old.Models
{
    /// <summary>
    /// An envelope kept in the memory cache; it holds any object.
    /// </summary>
    public interface IMemoryCacheEnvelope : ICacheEnvelope<object>
    {
    }
}
