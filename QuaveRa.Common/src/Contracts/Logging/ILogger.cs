/*
 * Logging contract: leveled messages tagged with a source type, plus exception logging with tags.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System;
    using System.Collections.Generic;

    public interface ILogger
    {
        void Debug<TSource>(string message);

        void Info<TSource>(string message);

        void InfoTrace<TSource>(string message);

        void Warning<TSource>(string message);

        void Exception(Exception error, params string[] tags);

        /// <summary>
        /// additionalFunc yields one extra key-value pair alongside the tags.
        /// </summary>
        void Exception(Exception error, Func<KeyValuePair<string, string>> additionalFunc, params string[] tags);
    }
}
