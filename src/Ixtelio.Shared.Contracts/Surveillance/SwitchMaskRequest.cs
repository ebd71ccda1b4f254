using System.Text.Json.Serialization;


namespace Ixtelio.Shared.Contracts.Surveillance;


/// <summary>
/// Carries the privacy-mask toggle requested by the desktop thumbnail toolbar.
/// </summary>
/// <param name="IsEnabled">True when covering sources, false when revealing them.</param>
public sealed record SwitchMaskRequest(
    [property: JsonPropertyName( "isEnabled" )]
    bool IsEnabled
);
