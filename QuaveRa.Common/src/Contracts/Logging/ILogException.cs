/*
 * Carries an exception to log, which can be replaced, plus tags and custom data.
 */
namespace QuaveRa.Common.Contracts.Logging
{
    using System;
    using System.Collections.Generic;

    public interface ILogException
    {
        List<string> CustomTags { get; }

        Exception Error { get; set; }

        Dictionary<string, string> UserCustomData { get; }
    }
}
