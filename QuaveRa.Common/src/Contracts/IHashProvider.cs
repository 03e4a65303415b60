/*
 * Turns a string into a hash string, forced to upper case unless told otherwise.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IHashProvider
    {
        string GetHash(string input, bool forceUpper = true);
    }
}
