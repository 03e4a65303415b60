/*
 * Declares a check that reports whether a named image exists.
 */
namespace QuaveRa.App.Member.Shared.Helpers.Images
{
    public interface IImageChecker
    {
        bool DoesImageExist(string image);
    }
}
