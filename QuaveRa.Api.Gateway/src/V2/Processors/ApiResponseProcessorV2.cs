/*
 * Turns an unsuccessful HTTP reply into a typed exception. Any status other than 200 or 204 has
 * its body parsed into an ApiErrorResponse, and the status code then picks which ApiExceptionBase
 * subclass is thrown. A status not listed in the switch, such as 201 or 429, returns without
 * throwing even though its body was read.
 */
using Newtonsoft.Json;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Exceptions;
using QuaveRa.Api.Gateway.V2.WellKnown;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Api.Gateway.V2.Processors
{
    public class ApiResponseProcessorV2 : IResponseProcessorV2
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {    
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent)
            {
                // The body is read before the switch, so it is parsed even for 503 and 401, whose
                // exceptions do not use it.
                ApiErrorResponse errorData = await GetErrorDataFromResponse(response);

                switch (response.StatusCode)
                {
                    case HttpStatusCode.BadGateway:
                        throw new BadGatewayException(errorData);
                    case HttpStatusCode.BadRequest:
                        throw new BadRequestException(errorData);
                    case HttpStatusCode.Conflict:
                        throw new ConflictException(errorData);
                    case HttpStatusCode.Forbidden:
                        throw new ForbiddenException(errorData);
                    case HttpStatusCode.InternalServerError:
                        throw new InternalServerErrorException(errorData);
                    case HttpStatusCode.NotFound:
                        throw new NotFoundException(errorData);
                    case HttpStatusCode.ServiceUnavailable:
                        throw new MaintenanceException(WellKnownExceptionErrors.ServerMaintenance);
                    case HttpStatusCode.Unauthorized:
                        // No error data travels with this one; it is a plain
                        // UnauthorizedAccessException rather than an ApiExceptionBase subclass.
                        throw new UnauthorizedAccessException();
                    // Matches status 422 by its numeric value.
                    case (HttpStatusCode)422:
                        throw new UnprocessableEntityException(errorData);
                }
            }
        }

        /// <summary>
        /// Never throws: an unreadable body, invalid JSON or a body that deserializes to null all
        /// fall back to the shared UnexpectedProblem error.
        /// </summary>
        private async Task<ApiErrorResponse> GetErrorDataFromResponse(HttpResponseMessage response)
        {
            try
            {
                return JsonConvert.DeserializeObject<ApiErrorResponse>(await response.Content.ReadAsStringAsync()) ??
                       WellKnownExceptionErrors.UnexpectedProblem;
            }
            catch (Exception)
            {
                return WellKnownExceptionErrors.UnexpectedProblem;
            }
        }
    }
}
