namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// What a share link row says about itself (<see cref="ShareLinkView.Status"/>).
/// </summary>
public enum ShareLinkStatus
{
    Usable,
    Revoked,
    Spent,
}
