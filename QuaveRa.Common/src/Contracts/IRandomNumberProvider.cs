/*
 * Returns a random integer within a caller-given minimum and maximum.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IRandomNumberProvider
    {
        int Next(int minValue, int maxValue);
    }
}
