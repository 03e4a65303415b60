/*
 * XAML markup extension that turns an image name into a brand-specific image name. The name can be
 * given as content or through ImageName, and the conversion goes through the image provider
 * resolved from the app container.
 */
using System;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Providers.Images;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.MarkupExtensions
{
    [ContentProperty(nameof(ImageName))]
    public class BrandImageExtension : BindableObject, IMarkupExtension
    {
        private string _imageName;

        public string ImageName
        {
            get => _imageName;
            set
            {
                if (string.Equals(_imageName, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _imageName = value;
                
                OnPropertyChanged();
            }
        }
        
        private readonly IBrandImageProvider _brandImageProvider;

        /// <summary>
        /// The provider is resolved once per extension instance. The container must therefore be
        /// set up before any XAML that uses this extension is loaded.
        /// </summary>
        public BrandImageExtension()
        {
            _brandImageProvider = ContainerProvider.Container.Resolve<IBrandImageProvider>();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var resolvedImageName = _brandImageProvider.GetBrandSpecificImageName(ImageName);
            
            return resolvedImageName;
        }
    }
}
