/*
 * Base for XAML markup extensions that look up a string by Category and Key, pass it through token
 * replacement and return it, optionally upper-cased. Missing inputs or a null result give visible
 * placeholder text instead of failing.
 */
using System;
using QuaveRa.App.Common.Ioc;
using Prism.Ioc;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.MarkupExtensions
{
    [ContentProperty("Text")]
    public abstract class TranslateExtensionBase : IMarkupExtension
    {
        private readonly ITokenReplacement _tokenReplacement;
        private readonly ITranslationService _translationService;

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

            if (String.IsNullOrEmpty(Key) && String.IsNullOrEmpty(Category))
            {
                result = "!!Missing Category And Key!!";
            }

            else if (String.IsNullOrEmpty(Key))
            {
                result = "!!Missing Key!!";
            }

            else if (String.IsNullOrEmpty(Category))
            {
                result = "!!Missing Category!!";
            }
            
            else
            {
                // Voice chooses ResolveVoice over Resolve for the same translated text. The lookup
                // call is identical in both branches.
                if (Voice)
                {
                    result = _tokenReplacement.ResolveVoice(_translationService.GetTranslation(Key, Category, false, false, false));
                }
                else
                {
                    result = _tokenReplacement.Resolve(_translationService.GetTranslation(Key, Category, false, false, false));
                }
            }

            // Only the lookup branch can leave result null, because the three placeholder branches
            // set literal text. For Category "Home" and Key "Title", a null lookup gives
            // "!!Home.Title!!".
            if (result is null)
            {
                result = "!!" + Category + "." + Key + "!!";
            }

            // ForceUpper applies to the placeholders too. Invariant rules are used, so the output
            // does not depend on the device culture.
            return ForceUpper ? result.ToUpperInvariant() : result;
        }
    }
}
