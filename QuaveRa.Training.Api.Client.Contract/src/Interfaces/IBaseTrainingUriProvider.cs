/*
 * Declares a single method that returns a base Uri, so callers can obtain it without knowing where
 * it comes from.
 */
using System;

namespace QuaveRa.Training.Api.Client.Contracts.Interfaces
{
    public interface IBaseTrainingUriProvider
    {
        Uri GetBaseUri();
    }
}
