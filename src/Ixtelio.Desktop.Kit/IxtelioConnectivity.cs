/*
 * Reports whether the machine has full internet access by asking the platform's current connection
 * profile, without contacting any server.
 */
using Windows.Networking.Connectivity;

namespace Ixtelio.Desktop.Kit;

/// <summary>
/// Plain reachability, asked of the platform's connection profile and nowhere else - never of
/// any one API.
/// </summary>
public static class IxtelioConnectivity
{
    public static bool IsOnline()
    {
        // Only full internet access counts as online; local-only or constrained connectivity
        // (such as a captive portal awaiting sign-in) does not.
        ConnectionProfile? profile = NetworkInformation.GetInternetConnectionProfile();
        // No profile means no connection, so this returns false.
        return profile is not null
            && profile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess;
    }
}
