/*
 * Creates Money from a nullable amount, or a zero value directly.
 */
namespace QuaveRa.Common.Monies
{
    public interface IMoneyFactory
    {
        Money Create(decimal? amount);
        
        Money ZeroValue();
    }
}
