namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One operator-visible credential prompt. The module reads none of its members.
/// </summary>
public sealed record CredentialPrompt;
