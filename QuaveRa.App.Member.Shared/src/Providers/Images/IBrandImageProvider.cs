/*
 * Maps a generic image name to a brand-specific one.
 */
namespace QuaveRa.App.Member.Shared.Providers.Images
{
    public interface IBrandImageProvider
    {
        string GetBrandSpecificImageName(string imageName);
    }
}
