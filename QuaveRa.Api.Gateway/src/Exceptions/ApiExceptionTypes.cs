namespace QuaveRa.Api.Gateway.Exceptions
{
    using QuaveRa.Api.Contracts;
    using FieldValidationErrorResponse = QuaveRa.Api.Contracts.V2.FieldValidationErrorResponse;

    #region ApiExceptions ------------------------------------------------------
    
    /// <summary>
    /// The underlying platform had experienced issues and returned a server error.
    /// </summary>
    public class BadGatewayException : ApiExceptionBase
    {
        /// <summary>
        /// Unlike the request-side errors, errorCode has no default here, so every throw site must
        /// name one, even if only null.
        /// </summary>
        public BadGatewayException(string message, string errorCode) : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// Something was incorrectly/suspiciously passed within the API request.
    /// </summary>
    public class BadRequestException : ApiExceptionBase
    {
        public BadRequestException(string message, string errorCode = null) : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// The underlying resource is already in the state the caller
    /// is trying to achieve (e.g. already in site waiver pending
    /// when attempting to put into this state).
    /// </summary>
    public class ConflictException : ApiExceptionBase
    {
        public ConflictException(string message, string errorCode = null) : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// Indicates the caller is not allowed to do what they want.
    /// For example, a Guest trying to pause a Membership.
    /// </summary>
    public class ForbiddenException : ApiExceptionBase
    {
        /// <summary>
        /// Always passes a null error code; this type gives callers no way to attach one.
        /// </summary>
        public ForbiddenException(string message) : base(message, null)
        {
        }
    }

    /// <summary>
    /// The underlying platform had experienced issues and returned a server error.
    /// </summary>
    public class InternalServerErrorException : ApiExceptionBase
    {
        /// <summary>
        /// errorCode is required here too, matching BadGatewayException.
        /// </summary>
        public InternalServerErrorException(string message, string errorCode) : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// Indicates the underlying platform is unavailable, perhaps caused by a back-ground task or
    /// infrastructure upgrade.
    /// </summary>
    public class MaintenanceException : ApiExceptionBase
    {
        /// <summary>
        /// As with ForbiddenException, the error code is always null here.
        /// </summary>
        public MaintenanceException(string message) : base(message, null)
        {
        }
    }

    /// <summary>
    /// The resource you're looking for can't be found.
    /// Use the errorCode parameter to help downstream identify why the resource is not available.
    /// </summary>
    public class NotFoundException : ApiExceptionBase
    {
        public NotFoundException(string message, string errorCode = null) : base(message, errorCode)
        {
        }
    }

    /// <summary>
    /// The underlying platform rejected the request for certain reasons.
    /// </summary>
    public class UnprocessableEntityException : ApiExceptionBase
    {
        /// <summary>
        /// The constructor never sets this, so it stays null unless the thrower assigns it after
        /// construction; readers must allow for a missing field breakdown.
        /// </summary>
        public FieldValidationErrorResponse FieldValidationErrorResponse { get; set; }

        public UnprocessableEntityException(string message, string errorCode = null) : base(message, errorCode) { }
    }
    #endregion ApiExceptions
}
