/*
 * Exposes the culture code and country code that an application is configured for.
 */
namespace QuaveRa.Common.Contracts
{
    public interface ICultureConfiguration
    {
        string CultureCode { get; }
        string CountryCode { get; }
        
    }
}
