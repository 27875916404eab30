// Stand-in for the Google Play services Java binding's Com.Google.Android.Gms.Common.Api.Status (the status of a
// Play services call), which the game's Result interface names; nothing calls on it.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
