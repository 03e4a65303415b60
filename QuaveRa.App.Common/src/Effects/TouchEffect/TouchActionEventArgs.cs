/*
 * Event data for one touch action: an id, the action type, a location and whether contact is held.
 * All four are fixed at construction, because the setters are private and nothing calls them
 * afterwards.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects.TouchEffect
{
    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }

        public long Id { private set; get; }

        public TouchActionType Type { private set; get; }

        public Point Location { private set; get; }

        public bool IsInContact { private set; get; }
    }
}
