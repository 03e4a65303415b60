/*
 * Prism event whose payload wraps a single DateTime value named Date.
 */
using System;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class UpdateDateEventArgs
    {
        public DateTime Date { get; set; }
    }

    public class UpdateDateEvent : PubSubEvent<UpdateDateEventArgs>
    {
    }
}
