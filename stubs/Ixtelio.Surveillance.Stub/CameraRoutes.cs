// Stand-in for the surveillance host (a server this project does not have): the endpoint
// directory, viewing sessions and their HLS stream, events, recordings and their media, share
// links, health, layouts and the wall. Media bytes are MPEG-TS null packets: the right shape and
// size for a player's requests, with no picture in them.
using System.Text;
using Ixtelio.Shared.Contracts.Surveillance;
using Microsoft.AspNetCore.Mvc;
using static Ixtelio.Surveillance.Stub.StubHost;

namespace Ixtelio.Surveillance.Stub;

internal static class CameraRoutes
{
    private const double SegmentSeconds = 2;

    public static void Map(RouteGroupBuilder api, StubState s)
    {
        api.MapGet("/endpoints", (HttpRequest request) =>
        {
            lock (s) return Paged(request, s.Endpoints.OrderBy(e => e.Name, StringComparer.OrdinalIgnoreCase).Select(Seen));
        });

        api.MapGet("/endpoints/kinds", () => { lock (s) return Ok(new EndpointKindsResponse(s.EndpointKinds.ToList())); });

        api.MapPost("/endpoints", (CreateEndpointRequest body) =>
        {
            lock (s)
            {
                var name = body.Name?.Trim() ?? "";
                if (name.Length is 0 or > 80)
                    return Refuse(400, "endpoint.name-required", "Give the camera a name of 1 to 80 characters.");
                if (!s.EndpointKinds.Contains(body.Kind ?? "", StringComparer.Ordinal))
                    return Refuse(400, "endpoint.kind-unknown", "That kind of camera is not offered.");
                if (s.Endpoints.Any(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase)))
                    return Refuse(409, "endpoint.name-taken", "Another camera already has that name.");
                var created = new EndpointResponse(Guid.NewGuid(), name, body.Kind!, "Unconfigured",
                    string.IsNullOrWhiteSpace(body.Location) ? null! : body.Location.Trim(), null);
                s.Endpoints.Add(created);
                return Ok(created);
            }
        });

        api.MapPost("/endpoints/{endpointId}/retire", (string endpointId) =>
        {
            lock (s)
            {
                var index = Find(s, endpointId);
                if (index < 0)
                    return Missing("endpoint");
                if (s.Endpoints[index].ConnectionState == "Retired")
                    return Refuse(409, "endpoint.already-retired", "This camera is already retired.");
                s.Endpoints[index] = s.Endpoints[index] with { ConnectionState = "Retired" };
                foreach (var session in s.ViewingSessions.Values.Where(v => v.EndpointId == s.Endpoints[index].Id && v.ClosedAtUtc is null))
                    session.ClosedAtUtc = DateTimeOffset.UtcNow;
                return Ok(s.Endpoints[index]);
            }
        });

        api.MapPost("/endpoints/{endpointId}/viewing-sessions", (HttpContext context, string endpointId) =>
        {
            lock (s)
            {
                var index = Find(s, endpointId);
                if (index < 0)
                    return Missing("endpoint");
                var endpoint = s.Endpoints[index];
                if (endpoint.ConnectionState != "Online")
                    return Refuse(409, "endpoint.unavailable", "The camera is " + endpoint.ConnectionState.ToLowerInvariant() + " and cannot be viewed.");
                var session = new ViewingSession
                {
                    SessionId = Guid.NewGuid(), EndpointId = endpoint.Id, MemberId = Me(context).Id,
                    MediaToken = StubState.NewSecret(), ExpiresAtUtc = DateTimeOffset.UtcNow.AddMinutes(10),
                };
                s.ViewingSessions[session.SessionId] = session;
                var hls = $"{context.Request.Scheme}://{context.Request.Host}{Base}/viewing-sessions/{session.SessionId}/hls/index.m3u8";
                return Ok(new OpenedSessionResponse(session.SessionId, endpoint.Id, session.ExpiresAtUtc, hls, session.MediaToken, "NotRequired"));
            }
        });

        api.MapPost("/viewing-sessions/{sessionId}/close", (HttpContext context, string sessionId) =>
        {
            lock (s)
            {
                if (Session(s, sessionId, Me(context)) is not { } session)
                    return Missing("viewing-session");
                if (session.ClosedAtUtc is not null)
                    return Refuse(409, "viewing-session.closed", "This viewing session is already closed.");
                session.ClosedAtUtc = DateTimeOffset.UtcNow;
                return Ok(new ClosedSessionResponse(session.SessionId, session.EndpointId, session.ClosedAtUtc.Value));
            }
        });

        api.MapGet("/viewing-sessions/{sessionId}/hls/{file}", (HttpContext context, string sessionId, string file) =>
        {
            lock (s)
            {
                if (Session(s, sessionId, Me(context)) is not { } session)
                    return Missing("viewing-session");
                if (session.ClosedAtUtc is not null || session.ExpiresAtUtc <= DateTimeOffset.UtcNow)
                    return Refuse(410, "viewing-session.closed", "This viewing session has ended.");
                var opened = session.ExpiresAtUtc.AddMinutes(-10);
                var sequence = (long)((DateTimeOffset.UtcNow - opened).TotalSeconds / SegmentSeconds);
                if (file == "index.m3u8")
                {
                    var playlist = new StringBuilder("#EXTM3U\n#EXT-X-VERSION:3\n#EXT-X-TARGETDURATION:2\n")
                        .Append("#EXT-X-MEDIA-SEQUENCE:").Append(sequence).Append('\n');
                    for (var n = sequence; n < sequence + 3; n++)
                        playlist.Append("#EXTINF:2.000,\nsegment-").Append(n).Append(".ts\n");
                    return TypedResults.Text(playlist.ToString(), "application/vnd.apple.mpegurl");
                }

                return file.StartsWith("segment-", StringComparison.Ordinal) && file.EndsWith(".ts", StringComparison.Ordinal)
                    ? TypedResults.Bytes(TransportStream(188 * 64), "video/mp2t", enableRangeProcessing: true)
                    : Missing("segment");
            }
        });

        api.MapGet("/endpoints/{endpointId}/events", (HttpRequest request, string endpointId) =>
        {
            lock (s)
                return Find(s, endpointId) is var index and >= 0
                    ? Paged(request, s.Events.Where(e => e.EndpointId == s.Endpoints[index].Id).OrderByDescending(e => e.RaisedAtUtc))
                    : Missing("endpoint");
        });

        api.MapPost("/events/{eventId}/acknowledge", (string eventId) =>
        {
            lock (s)
            {
                var index = TryId(eventId, out var id) ? s.Events.FindIndex(e => e.Id == id) : -1;
                if (index < 0)
                    return Missing("event");
                if (s.Events[index].State != "Open")
                    return Refuse(409, "event.not-open", "Only an open event can be acknowledged.");
                s.Events[index] = s.Events[index] with { State = "Acknowledged", AcknowledgedAtUtc = DateTimeOffset.UtcNow };
                return Ok(s.Events[index]);
            }
        });

        api.MapPost("/events/{eventId}/resolve", (string eventId) =>
        {
            lock (s)
            {
                var index = TryId(eventId, out var id) ? s.Events.FindIndex(e => e.Id == id) : -1;
                if (index < 0)
                    return Missing("event");
                if (s.Events[index].State == "Resolved")
                    return Refuse(409, "event.already-resolved", "This event is already resolved.");
                s.Events[index] = s.Events[index] with { State = "Resolved", ResolvedAtUtc = DateTimeOffset.UtcNow };
                return Ok(s.Events[index]);
            }
        });

        api.MapGet("/recordings/{endpointId}", (HttpRequest request, string endpointId) =>
        {
            lock (s)
                return Find(s, endpointId) is var index and >= 0
                    ? Paged(request, s.Recordings.Where(r => r.EndpointId == s.Endpoints[index].Id).OrderByDescending(r => r.StartedAtUtc))
                    : Missing("endpoint");
        });

        api.MapGet("/recordings/{recordingId}/media", (string recordingId) =>
        {
            lock (s)
            {
                var recording = TryId(recordingId, out var id) ? s.Recordings.FirstOrDefault(r => r.Id == id) : null;
                if (recording is null)
                    return Missing("recording");
                if (recording.State != "Completed" || recording.MediaBytes <= 0 || recording.MediaReleasedAtUtc is not null)
                    return Refuse(409, "recording.media-unavailable", "This recording has no media to play.");
                return TypedResults.Bytes(TransportStream(recording.MediaBytes), "video/mp2t", enableRangeProcessing: true);
            }
        });

        api.MapGet("/share/{endpointId}/links", (HttpContext context, string endpointId) =>
        {
            lock (s)
            {
                var index = Find(s, endpointId);
                if (index < 0)
                    return Missing("endpoint");
                var me = Me(context);
                return Ok(s.ShareLinks.Where(l => l.OwnerId == me.Id && l.View.EndpointId == s.Endpoints[index].Id).Select(l => Current(l).View).ToList());
            }
        });

        api.MapPost("/share/{endpointId}/links", (HttpContext context, string endpointId, CreateShareLinkRequest body) =>
        {
            lock (s)
            {
                var index = Find(s, endpointId);
                if (index < 0)
                    return Missing("endpoint");
                if (string.IsNullOrWhiteSpace(body.Label) || string.IsNullOrWhiteSpace(body.Reason) || !(body.CanViewLive || body.CanTalk)
                    || body.Hours is < 1 or > 720 || body.Uses < 1)
                    return Refuse(400, "share-link.invalid", "A link needs a label, a reason, a permission, 1 to 720 hours and at least one use.");
                if (s.Endpoints[index].ConnectionState == "Retired")
                    return Refuse(409, "endpoint.retired", "A retired camera cannot be shared.");
                var secret = StubState.NewSecret();
                var link = new ShareLink
                {
                    OwnerId = Me(context).Id, Secret = secret,
                    View = new ShareLinkResponse(Guid.NewGuid(), s.Endpoints[index].Id, body.Label.Trim(), body.Reason.Trim(), body.CanViewLive, body.CanTalk,
                        DateTimeOffset.UtcNow.AddHours(body.Hours), body.Uses, 0, true, null, null, $"{context.Request.Scheme}://{context.Request.Host}/share/{secret}"),
                };
                s.ShareLinks.Add(link);
                return Ok(link.View);
            }
        });

        api.MapDelete("/share/{endpointId}/links/{linkId}", (HttpContext context, string endpointId, string linkId, [FromBody] RevokeShareLinkRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                var link = TryId(endpointId, out var endpoint) && TryId(linkId, out var id)
                    ? s.ShareLinks.FirstOrDefault(l => l.OwnerId == me.Id && l.View.EndpointId == endpoint && l.View.Id == id)
                    : null;
                if (link is null)
                    return Missing("share-link");
                if (link.View.RevokedAtUtc is not null)
                    return Refuse(409, "share-link.already-revoked", "This link is already revoked.");
                link.View = link.View with { RevokedAtUtc = DateTimeOffset.UtcNow, RevocationReason = body.Reason?.Trim(), IsUsable = false };
                return Ok(link.View);
            }
        });

        api.MapGet("/health", () =>
        {
            lock (s)
            {
                var now = DateTimeOffset.UtcNow;
                return Ok(s.Endpoints.Where(e => e.ConnectionState != "Retired").Select(Seen).Select(e =>
                {
                    long? quiet = e.LastSeenAtUtc is { } seen ? (long)(now - seen).TotalSeconds : null;
                    return new CameraHealthResult(e.Id, e.Name, e.ConnectionState, e.LastSeenAtUtc, quiet, s.Maintenance.GetValueOrDefault(e.Id, ""),
                        e.ConnectionState != "Online" || quiet is null || quiet > s.HealthSilenceSeconds);
                }).ToList());
            }
        });

        api.MapGet("/health/threshold", () => { lock (s) return Ok(new CameraHealthThresholdResponse(s.HealthSilenceSeconds)); });

        api.MapGet("/viewer-layouts", () => { lock (s) return Ok(s.Layouts.ToList()); });

        api.MapGet("/wall/snapshot", () =>
        {
            lock (s) return Ok(new WallSnapshotResponse(DateTimeOffset.UtcNow, s.Wall.Displays.ToList(), s.Wall.Groups.ToList(), s.Wall.Scopes.ToList(), s.Wall.Takeovers.ToList()));
        });
    }

    private static int Find(StubState s, string endpointId)
        => TryId(endpointId, out var id) ? s.Endpoints.FindIndex(e => e.Id == id) : -1;

    private static ViewingSession? Session(StubState s, string sessionId, Member me)
        => TryId(sessionId, out var id) && s.ViewingSessions.TryGetValue(id, out var session) && session.MemberId == me.Id ? session : null;

    /// <summary>An online camera is heard from all the time, so it reads as seen now.</summary>
    private static EndpointResponse Seen(EndpointResponse endpoint)
        => endpoint.ConnectionState == "Online" ? endpoint with { LastSeenAtUtc = DateTimeOffset.UtcNow } : endpoint;

    private static ShareLink Current(ShareLink link)
    {
        var usable = link.View.RevokedAtUtc is null && link.View.UseCount < link.View.MaximumUses && link.View.ExpiresAtUtc > DateTimeOffset.UtcNow;
        if (usable != link.View.IsUsable)
            link.View = link.View with { IsUsable = usable };
        return link;
    }

    /// <summary><paramref name="length"/> bytes of 188-byte MPEG-TS null packets (PID 0x1FFF).</summary>
    private static byte[] TransportStream(long length)
    {
        var bytes = new byte[length];
        for (var i = 0; i < bytes.Length; i++)
            bytes[i] = (i % 188) switch { 0 => 0x47, 1 => 0x1F, 2 => 0xFF, 3 => 0x10, _ => 0xFF };
        return bytes;
    }
}
