/*
 * Declares hashing a string, with upper-case output forced by default.
 */
namespace QuaveRa.App.Member.Shared.Providers
{
    public interface IHashProvider
    {
        string GetHash(string input, bool forceUpper = true);
    }
}
