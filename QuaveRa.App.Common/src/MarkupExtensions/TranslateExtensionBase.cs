/*
 * XAML markup extension base that turns a Key and Category into display text. The constructor
 * pulls a token replacer and a translation service from the shared container. ProvideValue looks
 * the text up and resolves its tokens in voice or plain form, returning visible marker strings
 * when inputs or results are missing.
 */
using System.Runtime.InteropServices.ComTypes;
using QuaveRa.App.Common.Contracts.Providers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Common.Ioc;
using Prism.Ioc;
using System;
using Type = System.Type;

namespace QuaveRa.App.Common.MarkupExtensions
{
    [Xamarin.Forms.ContentProperty("Text")]    
    public abstract class TranslateExtensionBase : Xamarin.Forms.Xaml.IMarkupExtension
    {        
        private readonly ITokenReplacement _tokenReplacement;
        private readonly ITranslationService _translationService;

        /// <summary>
        /// Dependencies come from the static container because the XAML parser builds the extension
        /// without arguments. That container must be ready before any markup using a derived
        /// extension is parsed.
        /// </summary>
        protected TranslateExtensionBase()
        {                        
            var container = ContainerProvider.Container;
            _tokenReplacement = container.Resolve<ITokenReplacement>();
            _translationService = container.Resolve<ITranslationService>();
        }

        public string Key { get; set; }

        public string Category { get; set; }

        public bool ForceUpper { get; set; }

        public bool Voice { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            string result;

            // Missing inputs yield on-screen markers instead of throwing, so a bad Key or Category
            // shows up in the UI.
            if (string.IsNullOrEmpty(Key) && string.IsNullOrEmpty(Category))
            {
                result = "!!Missing Category And Key!!";
            }
            else if (string.IsNullOrEmpty(Key))
            {
                result = "!!Missing Key!!";
            }
            else if (string.IsNullOrEmpty(Category))
            {
                result = "!!Missing Category!!";
            }
            else
            {

                if (Voice)
                {
                    result = _tokenReplacement.ResolveVoice(_translationService.GetTranslation(Key, Category));
                }
                else
                {
                    result = _tokenReplacement.Resolve(_translationService.GetTranslation(Key, Category));
                }
            }

            // A null after token resolution becomes a marker such as "!!Menu.Title!!" for Category
            // Menu and Key Title, so ToUpperInvariant never sees null.
            if (result == null)
            {
                result = $"!!{Category}.{Key}!!";
            }

            return ForceUpper ?
                   result.ToUpperInvariant() :
                   result;
        }
    }
}
