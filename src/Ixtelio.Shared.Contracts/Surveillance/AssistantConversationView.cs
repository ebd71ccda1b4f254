namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One assistant conversation in the library list. The module reads none of its members.
/// </summary>
public sealed record AssistantConversationView;
