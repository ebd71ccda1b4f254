using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The sign-in body, sent for the password step and again to answer a second-factor step. The JSON
/// names are fixed by the attributes, so renaming a property does not change the wire form, but
/// changing a JsonPropertyName string breaks the other side. AttestationChain defaults to null, so
/// callers built before it was added still compile, and a null list is serialized rather than left
/// out unless the serializer options say otherwise.
/// </summary>
public sealed record SignInRequestDto(
    [property: JsonPropertyName("email")] string Email,
    [property: JsonPropertyName("password")] string Password,
    [property: JsonPropertyName("code")] string Code,
    // The step-up challenge the caller is answering; null when there is none.
    [property: JsonPropertyName("challengeId")] Guid? ChallengeId,
    // An attestation chain, leaf-first, each element base64-encoded; null when
    // the caller has none to send.
    [property: JsonPropertyName("attestationChain")]
    IReadOnlyList<string>? AttestationChain = null);

// The login verdict. ExpiresAtUtc lets the caller reason about expiry without
// decoding the token. Outcome is carried as a string.
public sealed record SignInResponseDto(
    [property: JsonPropertyName("token")] string Token,
    [property: JsonPropertyName("expiresAtUtc")] DateTimeOffset ExpiresAtUtc,
    [property: JsonPropertyName("outcome")] string Outcome);

// The response when sign-in has been accepted past the password but a second
// factor is still needed. Methods names the factors the client may prompt for;
// no token is carried.
public sealed record SignInSecondFactorDto(
    [property: JsonPropertyName("secondFactorRequired")] bool SecondFactorRequired,
    [property: JsonPropertyName("methods")] IReadOnlyList<string> Methods,
    [property: JsonPropertyName("outcome")] string Outcome);

// Revoke the calling subject's session. SessionId is optional.
public sealed record SignOutRequest(
    [property: JsonPropertyName("sessionId")] Guid? SessionId = null);

// The outcome of revoking the calling subject's session.
public sealed record SignOutResponse(
    [property: JsonPropertyName("message")] string Message);

// One map under a site.
public sealed record SiteMapView(
    [property: JsonPropertyName("id")] Guid Id,
    [property: JsonPropertyName("locationNodeId")] Guid LocationNodeId,
    [property: JsonPropertyName("name")] string Name,
    [property: JsonPropertyName("pixelWidth")] int PixelWidth,
    [property: JsonPropertyName("pixelHeight")] int PixelHeight,
    [property: JsonPropertyName("scaleMetersPerPixel")] double ScaleMetersPerPixel,
    [property: JsonPropertyName("isActive")] bool IsActive,
    [property: JsonPropertyName("placementCount")] int PlacementCount);

// Everything one SiteMap page needs to draw itself.
public sealed record SitePicture(
    [property: JsonPropertyName("places")] IReadOnlyList<SitePlaceView> Places,
    [property: JsonPropertyName("maps")] IReadOnlyList<SiteMapView> Maps,
    [property: JsonPropertyName("placements")] IReadOnlyList<SitePlacementView> Placements);
