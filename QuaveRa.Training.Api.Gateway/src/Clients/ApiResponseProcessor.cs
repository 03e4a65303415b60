/*
 * Turns error HTTP responses into typed exceptions. The body is read and parsed as an
 * ErrorResponse for every status before the status is checked. The message and code from that body
 * are passed into the exception chosen for the status. Statuses that are not listed, including
 * success codes, fall through, and the method returns normally. A body that cannot be parsed is
 * replaced by a fixed default, so the exception constructors always get a non-null object.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;
using QuaveRa.Training.Api.Gateway.Exceptions;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    public class ApiResponseProcessor : IResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            var responseCode = response.StatusCode;

            // This runs even for successful responses, because the switch needs the parsed body
            // for most of its cases.
            var errorResponse = await GetDataFromResponse(response);
            switch (responseCode)
            {
                // 401 and 503 ignore the parsed body; 503 throws with a fixed key instead of the
                // server's message.
                case HttpStatusCode.Unauthorized:
                    throw new UnauthorizedAccessException();
                case HttpStatusCode.Forbidden:
                    throw new ForbiddenException(errorResponse.Message);
                case HttpStatusCode.BadRequest:
                    throw new BadRequestException(errorResponse.Message);
                case HttpStatusCode.NotFound:
                    throw new NotFoundException(errorResponse.Message, errorResponse.ErrorCode);
                case HttpStatusCode.BadGateway:
                    throw new BadGatewayException(errorResponse.Message, errorResponse.ErrorCode);
                case HttpStatusCode.InternalServerError:
                    throw new InternalServerErrorException(errorResponse.Message, errorResponse.ErrorCode);
                case HttpStatusCode.ServiceUnavailable:
                    throw new MaintenanceException("ServerMaintenance");
                // 422 is cast from its number rather than named, so the case does not depend on
                // the enum having a member for it.
                case (HttpStatusCode)422:
                    throw new UnprocessableEntityException(errorResponse.Message);
                case HttpStatusCode.Conflict:
                    throw new ConflictException(errorResponse.Message);
            }

            return;
        }

        private async Task<ErrorResponse> GetDataFromResponse(HttpResponseMessage response)
        {
            try
            {
                var content = await response.Content.ReadAsStringAsync();
                // An empty body or the literal "null" deserializes to null, and the next line maps
                // that to the default.
                var errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(content);

                return errorResponse ?? GetDefaultData();
            }
            catch (Exception)
            {
                return GetDefaultData();
            }
        }

        /// <summary>
        /// Builds a new instance on each call, so callers never share or mutate one object.
        /// </summary>
        private ErrorResponse GetDefaultData()
        {
            return new ErrorResponse
            {
                ErrorCode = "S00001",
                Message = "UnexpectedProblem"
            };
        }
    }
}
