/*
 * Contract holding the group brand the user selected, readable and writable.
 */
namespace QuaveRa.App.Common.Providers
{
    public interface IUserSelectedGroupBrandProvider
    {
        string UserSelectedGroupBrand { get; set; }
    }
}
