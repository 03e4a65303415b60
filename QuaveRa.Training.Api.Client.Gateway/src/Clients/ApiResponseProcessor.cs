/*
 * Turns error HTTP responses into typed exceptions and lets all other responses through. For 403,
 * 400, 404, 502 and 500 it reads the body through GetDataFromResponse to take the server's
 * message, and for 502 and 500 also its error code. A 401 or 503 throws without reading the body.
 * GetDataFromResponse uses GetDefaultData whenever the body cannot be read or parsed, so every
 * message-carrying exception gets a message.
 */
using Newtonsoft.Json;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Client.Gateway.Exceptions;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    public class ApiResponseProcessor : Common.Contracts.Clients.IResponseProcessor
    {
        public async Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
        {
            switch (response.StatusCode)
            {
                case HttpStatusCode.Unauthorized:
                    throw new UnauthorizedAccessException();
                case HttpStatusCode.Forbidden:
                    var forbiddenData = await GetDataFromResponse(response);
                    throw new ForbiddenException(forbiddenData.Message);
                case HttpStatusCode.BadRequest:
                    var badRequestData = await GetDataFromResponse(response);
                    throw new BadRequestException(badRequestData.Message, null);
                case HttpStatusCode.NotFound:
                    var notFoundData = await GetDataFromResponse(response);
                    throw new NotFoundException(notFoundData.Message, null);
                case HttpStatusCode.BadGateway:
                    var badGatewayData = await GetDataFromResponse(response);
                    throw new BadGatewayException(badGatewayData.Message, badGatewayData.ErrorCode);
                case HttpStatusCode.InternalServerError:
                    var internalServerErrorData = await GetDataFromResponse(response);
                    throw new InternalServerErrorException(internalServerErrorData.Message, internalServerErrorData.ErrorCode);
                case HttpStatusCode.ServiceUnavailable:
                    throw new MaintenanceException("It looks like our servers are undergoing some maintenance, please try again later.");
                // Any status not listed, including every success code and errors such as 409,
                // returns without throwing.
                default:
                    return;
            }
        }

        private async Task<ErrorResponse> GetDataFromResponse(HttpResponseMessage response)
        {
            try
            {
                var responseJson = await response.Content.ReadAsStringAsync();
                // A body of the JSON literal null deserializes to null, which the ?? replaces with
                // the default data.
                var responseData = JsonConvert.DeserializeObject<ErrorResponse>(responseJson) ?? GetDefaultData();

                return responseData;
            }
            catch (Exception)
            {
                // A read failure or malformed JSON is absorbed here, so the caller still throws
                // its status-specific exception, with the default message, rather than a parsing
                // error.
                return GetDefaultData();
            }
        }

        private ErrorResponse GetDefaultData()
        {
            return new ErrorResponse
            {
                ErrorCode = "S00001",
                Message = "We have had an unexpected problem which is normally only temporary." +
                    Environment.NewLine + Environment.NewLine +
                    "We suggest to try again."
            };
        }
    }
}
