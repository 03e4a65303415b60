/*
 * A string-to-string dictionary type for event properties that adds no members of its own.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.DataTransfer
{
    public class UserEventProperties : Dictionary<string, string>
    {
    }
}
