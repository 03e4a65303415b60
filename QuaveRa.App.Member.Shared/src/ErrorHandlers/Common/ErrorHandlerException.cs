/*
 * A message-only exception; when a handler throws it, ErrorHandlerFactory shows a generic popup.
 */
using System;

namespace QuaveRa.App.Member.Shared.ErrorHandlers.Common
{
    public class ErrorHandlerException : Exception
    {
        public ErrorHandlerException(string message) : base(message)
        {

        }
    }
}
