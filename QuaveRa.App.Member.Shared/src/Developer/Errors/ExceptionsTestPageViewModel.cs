/*
 * Builds a developer test page that lists sample exceptions, each paired with a title and a text
 * describing the app reaction expected for it. Selecting an item throws its exception from the
 * select command, so the handling behind the command wrapper can be watched. The list is built
 * once per view model instance and exposed through Exceptions. The constructor also wires a close
 * command that the hardware back button reuses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.App.Exceptions;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Developer.Errors
{
    public class ExceptionsTestPageViewModel : ViewModelBase
    {
        private readonly IErrorHandlerFactory _errorHandlerFactory;

        /// <summary>
        /// V1 entries build exceptions from a message and a code string, while V2 entries take an
        /// ApiErrorResponse from CreateErrorResponse. Field initializers run before the constructor
        /// body, so the list is already filled when Exceptions is assigned. Each item holds one
        /// exception object, so choosing an item twice throws the same instance again.
        /// </summary>
        private readonly List<ExceptionMenuItem> _exceptions = new List<ExceptionMenuItem>
        {
            new ExceptionMenuItem("V1 Bad Request", "Error popup dialog with untranslated error message from API.",
                new BadRequestException("This is the untranslated error message", "P123456")),
            new ExceptionMenuItem("V2 Bad Request", "Error popup dialog with untranslated error message from API.",
                new BadRequestException(CreateErrorResponse("P123456", "Bad Request", 400))),

            new ExceptionMenuItem("V1 Forbidden", "Logs user out of the app.",
                new ForbiddenException("This is the untranslated error message", "P123456")),
            new ExceptionMenuItem("V2 Forbidden", "Logs user out of the app.",
                new ForbiddenException(CreateErrorResponse("P123456", "Forbidden", 403))),

            new ExceptionMenuItem("V1 Not Found",
                "Error popup dialog with untranslated error message and Oops code from API.",
                new NotFoundException("This is the untranslated error message", "P123456")),
            new ExceptionMenuItem("V2 Not Found",
                "Error popup dialog with untranslated error message and Oops code from API.",
                new NotFoundException(CreateErrorResponse("P123456", "Not Found", 404))),

            new ExceptionMenuItem("Maintenance", "Toast with error specific message.",
                new MaintenanceException("Maintenance", "P123456")),
            new ExceptionMenuItem("Connection Unavailable", "Toast with error specific message.",
                new ConnectionUnavailableException("Connection Unavailable", "P123456")),

            new ExceptionMenuItem("Unauthorised", "Logs user out of the app.", new UnauthorizedAccessException()),
            new ExceptionMenuItem("Url Missing", "Error popup dialog with untranslated error message.",
                new UrlMissingException()),

            new ExceptionMenuItem("Other V1 Api",
                "Error popup dialog with generic translated error message and Oops code from API.",
                new ApiExceptionBase("This is the untranslated error message", "P123456")),
            new ExceptionMenuItem("Other V2 Api",
                "Error popup dialog with generic translated error message and Oops code from API.",
                new ApiExceptionBase(CreateErrorResponse("P123456", "Other V1 Exception", 102))),

            new ExceptionMenuItem("Other Exception",
                "Error popup dialog with generic translated error message and app generated Oops code.",
                new Exception()),
        };

        /// <summary>
        /// Must stay static because the field initializer calls it, and C# forbids instance members
        /// there. For example, ("P123456", "Not Found", 404) yields a response carrying exactly
        /// those three values.
        /// </summary>
        private static ApiErrorResponse CreateErrorResponse(string oopsCode, string messageId, int statusCode)
        {
            return new ApiErrorResponse
            {
                OopsCode = oopsCode,
                MessageId = messageId,
                StatusCode = statusCode
            };
        }

        public ExceptionsTestPageViewModel(IErrorHandlerFactory errorHandlerFactory,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _errorHandlerFactory = errorHandlerFactory;
            // The command is typed on ExceptionMenuItem, so the bound parameter must be a menu
            // item. A null item makes SelectException fail with a NullReferenceException instead
            // of the intended exception.
            SelectExceptionCommand = this.HandledByPrism<ExceptionMenuItem>(SelectException);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The back button runs the same command object as close, so both leave the page
            // through DefaultCloseAsync.
            OnHardwareBackButton = CloseCommand;
            // Assigns the same list reference, so the bound collection and the field are one
            // object.
            Exceptions = _exceptions;
        }

        public List<ExceptionMenuItem> Exceptions { get; }

        public ICommand SelectExceptionCommand { get; }

        private void SelectException(ExceptionMenuItem item)
        {
            // Throwing a stored instance resets its stack trace to this line on each selection. A
            // null Exception property would surface as a NullReferenceException instead.
            throw item.Exception;
        }
    }

    /// <summary>
    /// Immutable holder: all three properties are get-only and set once by the constructor.
    /// </summary>
    public class ExceptionMenuItem
    {
        #region Public Properties

        public string Title { get; }
        public string Description { get; }
        public Exception Exception { get; }

        #endregion

        #region Public Constructors

        public ExceptionMenuItem(string title, string description, Exception exception)
        {
            Title = title;
            Description = description;
            Exception = exception;
        }

        #endregion
    }
}
