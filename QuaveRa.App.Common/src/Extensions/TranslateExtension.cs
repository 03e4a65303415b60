using QuaveRa.App.Common.MarkupExtensions;

namespace QuaveRa.App.Common.Extensions
{
    /// <summary>
    /// Translate markup extension taking the key as its positional value
    /// ("{i18n:Translate SomeKey}"). Without a Category it reads the guest personal details page's
    /// texts, the only page that uses it.
    /// </summary>
    public class TranslateExtension : TranslateExtensionBase
    {
        public const string DefaultCategory = "GuestPersonalDetailsPageText";

        public TranslateExtension()
        {
            Category = DefaultCategory;
        }

        public string Text
        {
            get => Key;
            set => Key = value;
        }
    }
}
