/*
 * Supplies fixed tag key strings; OopsGroupCode returns "OopsCodeGroup", not its own property
 * name.
 */
using QuaveRa.App.Common.Providers;

namespace QuaveRa.App.Member.Shared.Providers.Errors
{
    public class ErrorTagKeyProvider : IErrorTagKeyProvider
    {
        public string Type => nameof(Type);
        public string OopsCode => "OopsCode";
        public string OopsGroupCode => "OopsCodeGroup";
        public string Handled => "Handled";
    }
}
