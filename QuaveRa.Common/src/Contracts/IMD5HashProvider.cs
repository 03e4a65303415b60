/*
 * A subtype of IHashProvider that adds no members and can be injected as its own type.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IMD5HashProvider : IHashProvider
    {
    }
}
