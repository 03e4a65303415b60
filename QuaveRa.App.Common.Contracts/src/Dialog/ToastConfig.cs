using System;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A short message shown for Duration.
    /// </summary>
    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(3);
    }
}
