/*
 * Immutable outcome of an action, successful, cancelled or failed, with an optional message id; it
 * is built only through the static factories because the constructor is private.
 */
namespace QuaveRa.App.Member.Shared.Actions
{
    public class ActionResult
    {
        public bool IsSuccessful { get; }

        public bool IsCancelled { get; }
        
        public string MessageId { get; }

        private ActionResult(bool isSuccessful, bool isCancelled, string messageId)
        {
            IsSuccessful = isSuccessful;
            IsCancelled = isCancelled;
            MessageId = messageId;
        }

        public static ActionResult Ok()
        {
            // The default for a string is null, so every factory except Ok(messageId) leaves
            // MessageId null.
            return new ActionResult(true, false, default);
        }
        public static ActionResult Ok(string messageId)
        {
            return new ActionResult(true, false, messageId);
        }

        public static ActionResult Fail()
        {
            return new ActionResult(false, false, default);
        }

        /// <summary>
        /// Cancelled also reports IsSuccessful as false, so callers must read IsCancelled to tell
        /// it apart from Fail.
        /// </summary>
        public static ActionResult Cancelled()
        {
            return new ActionResult(false, true, default);
        }
    }
}
