/*
 * Adds no requests of its own: the constructor only hands the HTTP client provider, request
 * preprocessor and response processor to TrainingClientBase, where any call added here would build
 * its path with Route and send it through SendAsync.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// The personal training client registered for IPersonalTrainingClient, which declares no calls.
    /// </summary>
    public class PersonalTrainingClient : TrainingClientBase, IPersonalTrainingClient
    {
        public PersonalTrainingClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

    }
}
