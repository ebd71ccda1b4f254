namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

/// <summary>
/// The request enrolling a device (ADR-0146). With <see cref="ChallengeId"/> and <see cref="AttestationChain"/> the device submits its attestation evidence for
/// the Office's challenge-response proof-of-possession and receives the client-authentication certificate on verification. Without — and with nothing else bound — the Office enrols it as a pending
/// record the Captain authenticates by the destination's fingerprint.
/// </summary>
public sealed record EnrolDeviceRequest(
    [property: JsonPropertyName("deviceName")] string DeviceName,
    [property: JsonPropertyName("challengeId")] Guid? ChallengeId = null,
    [property: JsonPropertyName("attestationChain")] IReadOnlyList<string>? AttestationChain = null);
