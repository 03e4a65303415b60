/*
 * Contract supplying the key names used to tag errors: Type, OopsCode, OopsGroupCode, Handled.
 */
namespace QuaveRa.App.Common.Providers
{
    public interface IErrorTagKeyProvider
    {
        string Type { get; }

        string OopsCode { get; }

        string OopsGroupCode { get; }

        string Handled { get; }
    }
}
