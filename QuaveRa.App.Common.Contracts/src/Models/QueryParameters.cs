/*
 * A Dictionary of string keys to string values that adds no members.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Models
{
    public class QueryParameters : Dictionary<string, string>
    {
    }
}
