using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// Base of the dialog results: whether the user confirmed, and the value given.
    /// </summary>
    public abstract class AbstractStandardDialogResult<T> : IStandardDialogResult<T>
    {
        protected AbstractStandardDialogResult(bool ok, T value)
        {
            Ok = ok;
            Value = value;
        }

        public bool Ok { get; }

        public T Value { get; }
    }
}
