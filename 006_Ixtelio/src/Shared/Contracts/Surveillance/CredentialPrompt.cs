using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One operator-visible credential prompt with the plaintext value entered for it; the value is
/// used only at execution time.
/// </summary>
public sealed record CredentialPrompt(
    [property: JsonPropertyName( "label" )]
    string Label,
    [property: JsonPropertyName( "value" )]
    string Value
);
