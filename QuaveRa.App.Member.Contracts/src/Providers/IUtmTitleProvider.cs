/*
 * Maps a view model's name to the UTM title used for it.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    public interface IUtmTitleProvider
    {
        string GetUtmTitleByViewModel(string viewModelName);
    }
}
