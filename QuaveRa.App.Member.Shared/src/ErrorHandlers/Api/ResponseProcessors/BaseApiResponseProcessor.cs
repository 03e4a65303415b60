/*
 * Turns a non-success HTTP response into a typed exception. For any status other than 200 and 204,
 * the body is read as an ApiErrorResponse, and then a switch throws the exception class for that
 * status. Statuses outside the switch, such as 201 or 301, return normally without throwing.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.WellKnown;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.Api.ResponseProcessors
{
    public class BaseApiResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpResponseMessage response)
        {
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                // The body is read before the switch, even for 503 and 401, whose exceptions do
                // not use it.
                var error = await GetErrorDataFromResponseAsync(response);
                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadGateway:
                        throw new BadGatewayException(error);
                    case HttpStatusCode.BadRequest:
                        throw new BadRequestException(error);
                    case HttpStatusCode.Conflict:
                        throw new ConflictException(error);
                    case HttpStatusCode.Forbidden:
                        throw new ForbiddenException(error);
                    case HttpStatusCode.InternalServerError:
                        throw new InternalServerErrorException(error);
                    case HttpStatusCode.NotFound:
                        throw new NotFoundException(error);
                    case HttpStatusCode.ServiceUnavailable:
                        // Maintenance always gets the well-known error, whatever the body
                        // contains.
                        throw new MaintenanceException(WellKnownExceptionErrors.ServerMaintenance);
                    case HttpStatusCode.Unauthorized:
                        // A 401 throws the framework exception with no ApiErrorResponse;
                        // UnauthorizedAccessExceptionHandler catches it.
                        throw new UnauthorizedAccessException();
                    case (HttpStatusCode)422:
                        throw new UnprocessableEntityException(error);
                }
            }
        }
        private async Task<ApiErrorResponse> GetErrorDataFromResponseAsync(HttpResponseMessage response)
        {
            ApiErrorResponse errorResponse;
            try
            {
                // A body of "null" or an empty string deserializes to null and falls back to
                // UnexpectedProblem, and the catch gives malformed JSON the same fallback.
                errorResponse = JsonConvert.DeserializeObject<ApiErrorResponse>(await response.Content.ReadAsStringAsync()) ?? WellKnownExceptionErrors.UnexpectedProblem;
            }
            catch (Exception)
            {
                errorResponse = WellKnownExceptionErrors.UnexpectedProblem;
            }
            return errorResponse;
        }
    }
}
