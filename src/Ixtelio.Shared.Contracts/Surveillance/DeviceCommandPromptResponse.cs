using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Carries supervisor-entered credential prompts when no allow-listed runbook can be selected automatically
/// from the navigated user-interface state; such values are scoped to the current workflow only.
/// </summary>
/// <param name="Prompts">Operator-visible prompts with associated plaintext values used only at execution time.</param>
public sealed record DeviceCommandPromptResponse(
    [property: JsonPropertyName( "prompts" )]
    IReadOnlyList<CredentialPrompt> Prompts
);
