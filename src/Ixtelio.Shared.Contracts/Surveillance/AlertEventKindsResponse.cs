using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>The known alert event kinds.</summary>
/// <param name="Kinds">The event-kind strings.</param>
public sealed record AlertEventKindsResponse([property: JsonPropertyName("kinds")] IReadOnlyList<string> Kinds);
