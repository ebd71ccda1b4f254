/*
 * Immutable JSON payload that carries a legal text body and its locale as plain strings.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TenantLegalCommand(
    [property: JsonPropertyName("body")] string Body,
    [property: JsonPropertyName("locale")] string Locale);
