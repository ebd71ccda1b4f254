/*
 * Builds the relative routes for a camera endpoint's share links by formatting GUIDs and handing
 * them to SurveillanceRoutes. Create returns exactly the List route.
 */
using System;
using System.Globalization;
using Ixtelio.Shared.Contracts.Surveillance;
namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// Where a camera's share links are listed, created and revoked.
/// </summary>
public static class ShareLinkRoutes
{
    public static string List(Guid endpointId)
    {
        return SurveillanceRoutes.ShareLinksByEndpointId(Ident(endpointId));
    }

    public static string Create(Guid endpointId)
    {
        return List(endpointId);
    }

    public static string Revoke(Guid endpointId, Guid linkId)
    {
        return SurveillanceRoutes.ShareLinksByEndpointIdLinkId(Ident(endpointId), Ident(linkId));
    }

    private static string Ident(Guid id)
    {
        // "D" gives 32 hex digits in hyphenated groups without braces, the same text for any
        // culture.
        return id.ToString("D", CultureInfo.InvariantCulture);
    }
}
