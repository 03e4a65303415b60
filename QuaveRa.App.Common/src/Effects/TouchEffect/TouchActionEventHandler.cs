/*
 * Delegate signature for handlers that receive touch action data from a sender.
 */
namespace QuaveRa.App.Common.Effects.TouchEffect
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
