/*
 * Maps error HTTP status codes to typed exceptions. Where the status has a body, it reads that
 * JSON body so the server's message, and for some statuses its error code, travel with the
 * exception. Statuses not listed, successes among them, return without effect. Body reading goes
 * through GetDataFromResponse, which falls back on GetDefaultData when the body is empty, null or
 * unreadable, so a generic message replaces a parse failure.
 */
namespace QuaveRa.Api.Gateway.Processors
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Net;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Newtonsoft.Json;
    using QuaveRa.Api.Contracts;
    using FieldValidationErrorResponse = QuaveRa.Api.Contracts.V2.FieldValidationErrorResponse;
    using QuaveRa.Api.Gateway.Exceptions;
    using QuaveRa.Common.Contracts.Clients;

    public class ApiResponseProcessor : IResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            var statusCode = response.StatusCode;

            switch (statusCode)
            {
                case HttpStatusCode.Unauthorized:
                    // No body is read for a 401, so this exception has no server message.
                    throw new UnauthorizedAccessException();
                case HttpStatusCode.Forbidden:
                    // GetDataFromResponse never returns null for ErrorResponse, so reading
                    // .Message here and below cannot fail. Forbidden and BadRequest pass only the
                    // message and drop any error code.
                    var forbiddenResponse = await GetDataFromResponse<ErrorResponse>(response);
                    throw new ForbiddenException(forbiddenResponse.Message);
                case HttpStatusCode.BadRequest:
                    var error400Response = await GetDataFromResponse<ErrorResponse>(response);
                    throw new BadRequestException(error400Response.Message);
                case HttpStatusCode.NotFound:
                    var error404Response = await GetDataFromResponse<ErrorResponse>(response);
                    throw new NotFoundException(error404Response.Message, error404Response.ErrorCode);
                case HttpStatusCode.BadGateway:
                    var error502Response = await GetDataFromResponse<ErrorResponse>(response);
                    throw new BadGatewayException(error502Response.Message, error502Response.ErrorCode);
                case HttpStatusCode.Conflict:
                    var error409Response = await GetDataFromResponse<ErrorResponse>(response);
                    throw new ConflictException(error409Response.Message, error409Response.ErrorCode);
                case HttpStatusCode.UnprocessableEntity:
                    // A 422 body is parsed as FieldValidationErrorResponse. That type has no
                    // default, so a malformed body leaves the property null.
                    var fvResponse = await GetDataFromResponse<FieldValidationErrorResponse>(response);
                    throw new UnprocessableEntityException("Some fields have errors.")
                              {
                                  FieldValidationErrorResponse = fvResponse,
                              };
                case HttpStatusCode.InternalServerError:
                    var error500Response = await GetDataFromResponse<ErrorResponse>(response);
                    throw new InternalServerErrorException(error500Response.Message, error500Response.ErrorCode);

                case HttpStatusCode.ServiceUnavailable:
                    // A 503 body is never read, and a fixed maintenance message is used.
                    throw new MaintenanceException("It looks like our servers are undergoing some maintenance, please try again later.");
            }
        }

        [SuppressMessage(
            "Design",
            "CA1031:Do not catch general exception types",
            Justification = "If errors fail to be parsed, will avoid returning generic error back to client. Will instead return generic error to client.")]
        [SuppressMessage(
            "Usage",
            "RCS1075:Avoid empty catch clause that catches System.Exception.",
            Justification = "If errors fail to be parsed, will avoid returning generic error back to client. Will instead return generic error to client.")]
        private async Task<T> GetDataFromResponse<T>(HttpResponseMessage response)
            where T : class
        {
            T responseData;

            try
            {
                var responseContentAsString = await response.Content.ReadAsStringAsync();
                // The fallback covers bodies that deserialize to null, such as an empty string or
                // the JSON literal null.
                responseData = JsonConvert.DeserializeObject<T>(responseContentAsString) ?? GetDefaultData<T>();
            }
            catch (Exception)
            {
                // Any failure to read or parse lands here, so the caller gets either parsed data
                // or the default, never an exception.
                responseData = GetDefaultData<T>();
            }

            return responseData;
        }

        private T GetDefaultData<T>()
            where T : class
        {
            // Only ErrorResponse has a default; every other T yields null.
            if (typeof(T) == typeof(ErrorResponse))
            {
                // For example, a 500 whose body is not JSON throws InternalServerErrorException
                // with code S00001 and this message.
                return new ErrorResponse
                           {
                               ErrorCode = "S00001",
                               Message = "We have had an unexpected problem which is normally only temporary." + Environment.NewLine + Environment.NewLine + "We suggest to try again.",
                           } as T;
            }

            return null;
        }
    }
}
