/*
 * Picks a brand-specific variant of an image name. It prefixes the name with the active group
 * brand's identifier and keeps that variant only if the image checker reports that it exists;
 * otherwise it returns the name unchanged.
 */
using QuaveRa.App.Member.Shared.Corporate;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Helpers.Images;

namespace QuaveRa.App.Member.Shared.Providers.Images
{
    /// <inheritdoc />

    public class BrandImageProvider : IBrandImageProvider
    {
        private readonly IGroupBrandProvider _groupBrandProvider;
        private readonly IImageChecker _imageChecker;

        public BrandImageProvider(IGroupBrandProvider groupBrandProvider, IImageChecker imageChecker)
        {
            _groupBrandProvider = groupBrandProvider;
            _imageChecker = imageChecker;
        }

        /// <inheritdoc />
        public string GetBrandSpecificImageName(string image)
        {
            var activeGroupBrand = _groupBrandProvider.GetActiveGroupBrand();
            // With identifier 3 and image "run", the candidate is "3_run".
            var activeBrandImageName = $"{activeGroupBrand.Identifier}_{image}";

            return _imageChecker.DoesImageExist(activeBrandImageName) ? activeBrandImageName : image;
        }
    }
}
