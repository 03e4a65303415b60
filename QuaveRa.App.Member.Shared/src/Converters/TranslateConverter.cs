/*
 * Makes TranslateConverterBase usable as a concrete converter with no added behaviour.
 */
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class TranslateConverter : TranslateConverterBase
    {
        public TranslateConverter( ITranslationService translationService ) : base( translationService )
        {
        }
    }
}
