using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// Account summary for the current session.
/// </summary>
/// <param name="Email">Account email address.</param>
/// <param name="State">Account state.</param>
public sealed record OwnAccountView(
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("state")] string State);
