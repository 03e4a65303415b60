/*
 * Holds int order values for error handlers, rising from 0 for offline to 1000 for the default.
 */
namespace QuaveRa.App.Member.Shared.Providers.Errors
{
    public static class ErrorHandlerOrderProvider
    {
        public const int OfflineOrder = 0;

        public const int UnknownHostOrder = 10;

        /// <summary>
        /// NotFound, BadRequest and Forbidden all share 50, so these values alone do not order
        /// those three handlers among themselves.
        /// </summary>
        public const int NotFoundOrder = 50;

        public const int BadRequestOrder = 50;

        public const int ForbiddenOrder = 50;

        public const int UnauthorizedOrder = 200;

        public const int BaseOrder = 500;

        public const int DefaultOrder = 1000;
    }
}
