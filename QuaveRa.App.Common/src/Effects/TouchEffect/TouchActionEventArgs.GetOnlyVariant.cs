/*
 * Immutable event data for one touch action: a pointer id, a Xamarin.Forms Point location and the
 * action type, all set once in the constructor.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects.TouchEffect
{
    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, Point location, TouchActionType type)
        {
            Id = id;
            Location = location;
            Type = type;
        }

        public Point Location { get; }

        public long Id { get; }

        public TouchActionType Type { get; }
    }
}
