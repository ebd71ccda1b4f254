using Ixtelio.Shared.Contracts.Surveillance;
namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// What a share link row says about itself.
/// </summary>
/// <remarks>
/// A link that is neither revoked nor usable is reported as spent.
/// </remarks>
public static class ShareLinkView
{
    public static ShareLinkStatus Status(ShareLinkResponse link)
    {
        // Revocation is checked first and wins even if the link would still be usable.
        if (link.RevokedAtUtc.HasValue)
        {
            return ShareLinkStatus.Revoked;
        }
        return link.IsUsable ? ShareLinkStatus.Usable : ShareLinkStatus.Spent;
    }

    /// <returns>True while the link has not been revoked.</returns>
    public static bool CanRevoke(ShareLinkResponse link)
    {
        // Spent links can still be revoked; only ones already revoked cannot.
        return !link.RevokedAtUtc.HasValue;
    }
}
