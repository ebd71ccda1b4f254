namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// One ICE server for the WebRTC connection. The module reads none of its members.
/// </summary>
public sealed record IceServerResponse;
