/*
 * Settings for thread pool logging: an on switch and how often to log.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System;

    public interface IThreadPoolLoggerSettings
    {
        bool Enabled { get; }
        
        TimeSpan LogFrequency { get; }
    }
}
