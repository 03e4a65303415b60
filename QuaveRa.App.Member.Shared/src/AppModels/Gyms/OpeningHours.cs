/*
 * Opening times as an always-open flag plus a list of description strings.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.AppModels.Gyms
{
    public sealed class OpeningHours
    {
        public bool IsAlwaysOpen { get; set; }
        
        public IList<string> OpeningHoursDescriptions { get; set; }
    }
}
