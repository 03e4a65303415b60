namespace QuaveRa.App.Member.Shared.MarkupExtensions
{
    /// <summary>
    /// Translated text in XAML: "{appExtensions:Translate Key=K, Category=C}", or with the key as
    /// its positional value, "{appExtensions:Translate K, Category=C}".
    /// </summary>
    public class TranslateExtension : TranslateExtensionBase
    {
        /// <summary>
        /// The base's content property; the positional value is the key.
        /// </summary>
        public string Text
        {
            get => Key;
            set => Key = value;
        }
    }
}
