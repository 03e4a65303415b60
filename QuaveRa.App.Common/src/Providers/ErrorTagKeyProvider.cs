/*
 * Supplies the fixed tag names attached to error reports: the error type, the oops code and group,
 * and whether the error was handled.
 */
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Common.Providers
{
    public class ErrorTagKeyProvider : IErrorTagKeyProvider
    {
        public string Type => "Type";

        public string OopsCode => "OopsCode";

        public string OopsGroupCode => "OopsCodeGroup";

        public string Handled => "Handled";
    }
}
