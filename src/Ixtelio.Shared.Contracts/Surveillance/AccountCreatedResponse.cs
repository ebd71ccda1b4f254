/*
 * Pairs an account view with an issued invitation view, serialized under "user" and "invitation".
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record AccountCreatedResponse(
    [property: JsonPropertyName("user")] AccountView User,
    [property: JsonPropertyName("invitation")] IssuedInvitationView Invitation);
