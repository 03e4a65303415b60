using System;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A shown or hidden busy dialog; Dispose closes it.
    /// </summary>
    public interface IProgressDialog : IDisposable
    {
        void Show();
        void Hide();
    }
}
