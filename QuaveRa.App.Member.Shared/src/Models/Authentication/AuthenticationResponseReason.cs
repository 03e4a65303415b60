/*
 * Lists four authentication failure reasons. NoConnectivity is value 0, so an unassigned field of
 * this type reads as NoConnectivity.
 */
namespace QuaveRa.App.Member.Shared.Models.Authentication
{
    public enum AuthenticationResponseReason
    {
        NoConnectivity,

        MaintenanceMode,

        WrongCredentials,

        ServiceUnavailable
    }
}
