/*
 * Supplies the base address that ApiRequestPreprocessor prefixes to request URLs.
 */
using System;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    public interface IBaseTrainingUriProvider
    {
        Uri GetBaseUri();
    }
}
