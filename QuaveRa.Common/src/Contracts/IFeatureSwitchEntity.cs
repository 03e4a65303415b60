/*
 * A stored row of named on/off switches, with its row key and timestamp.
 */
namespace QuaveRa.Common.Contracts
{
    using System;
    using System.Collections.Generic;
    
    public interface IFeatureSwitchEntity
    {
        DateTimeOffset Timestamp { get; }
        Dictionary<string, bool> DataItems { get; }
        
        string RowKey { get; }
    }
}
