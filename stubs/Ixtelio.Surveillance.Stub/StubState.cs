// Stand-in for the surveillance host (a server this project does not have): its whole state, in
// memory, read once from surveillance-stub-seed.json at start. Handlers take the lock on the
// instance while they read or change it.
using System.Security.Cryptography;
using System.Text.Json;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Stub;

public sealed class StubState
{
    public Guid TenantId { get; set; }
    public TenantPublicView Tenant { get; set; } = null!;
    public int HealthSilenceSeconds { get; set; }
    public List<string[]> Sections { get; set; } = [];
    public List<string> EndpointKinds { get; set; } = [];
    public List<KycSectionSeed> KycSections { get; set; } = [];
    public List<Member> Members { get; set; } = [];
    public List<EndpointResponse> Endpoints { get; set; } = [];
    public Dictionary<Guid, string> Maintenance { get; set; } = [];
    public List<EventResponse> Events { get; set; } = [];
    public List<RecordingResponse> Recordings { get; set; } = [];
    public List<LocationNodeResult> Places { get; set; } = [];
    public List<AlarmEventResult> AlarmEvents { get; set; } = [];
    public List<AlarmZoneResult> AlarmZones { get; set; } = [];
    public List<MusterSummaryResult> MusterSessions { get; set; } = [];
    public List<MusterEntryResult> MusterEntries { get; set; } = [];
    public List<AccessPointResult> AccessPoints { get; set; } = [];
    public List<AccessEventResult> AccessEvents { get; set; } = [];
    public List<InvestigationDetailResponse> Investigations { get; set; } = [];
    public List<BusinessAnalyticsResponse> Analytics { get; set; } = [];
    public List<AnalyticsRuleResult> AnalyticsRules { get; set; } = [];
    public NasStatusView NasStatus { get; set; } = null!;
    public List<NasRecordingView> NasRecordings { get; set; } = [];
    public NotificationPreferencesView NotificationPreferences { get; set; } = null!;
    public List<NotificationRuleView> NotificationRules { get; set; } = [];
    public List<NotificationDeliveryView> NotificationDeliveries { get; set; } = [];
    public List<ReportResult> Reports { get; set; } = [];
    public List<ReportRunResult> ReportRuns { get; set; } = [];
    public List<ViewerLayoutResponse> Layouts { get; set; } = [];
    public List<PatrolRunResponse> PatrolRuns { get; set; } = [];
    public WallSeed Wall { get; set; } = null!;

    // Runtime only: issued bearer tokens, open viewing sessions, share links and delivered codes.
    public Dictionary<string, (Guid MemberId, DateTimeOffset ExpiresAtUtc)> Tokens { get; } = new(StringComparer.Ordinal);
    public Dictionary<Guid, ViewingSession> ViewingSessions { get; } = [];
    public List<ShareLink> ShareLinks { get; } = [];
    public List<(string Email, string Code, DateTimeOffset SentAtUtc)> Outbox { get; } = [];

    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);

    public static StubState Load(string path)
        => JsonSerializer.Deserialize<StubState>(File.ReadAllText(path), Json)
            ?? throw new InvalidDataException("The stand-in's seed file " + path + " is empty.");

    public static string NewSecret() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();

    public string Issue(Member member, DateTimeOffset expiresAtUtc)
    {
        var token = NewSecret();
        Tokens[token] = (member.Id, expiresAtUtc);
        return token;
    }

    /// <summary>The member a bearer token stands for; a viewing session's media token only opens that session's stream.</summary>
    public Member? Caller(string token, string path)
    {
        if (token.Length == 0) return null;
        if (Tokens.TryGetValue(token, out var issued) && issued.ExpiresAtUtc > DateTimeOffset.UtcNow)
            return Members.First(member => member.Id == issued.MemberId);
        var session = ViewingSessions.Values.FirstOrDefault(open => open.MediaToken == token && open.ClosedAtUtc is null
            && open.ExpiresAtUtc > DateTimeOffset.UtcNow);
        return session is not null && path.StartsWith("/api/v1/surveillance/viewing-sessions/" + session.SessionId + "/hls/", StringComparison.OrdinalIgnoreCase)
            ? Members.First(member => member.Id == session.MemberId)
            : null;
    }

    /// <summary>Delivers a second-factor code: kept in the outbox and written to the console.</summary>
    public void Deliver(string email, string code)
    {
        Outbox.Add((email, code, DateTimeOffset.UtcNow));
        Console.WriteLine($"[surveillance stand-in] second-factor code for {email}: {code}");
    }

    public Member? Member(Guid id) => Members.FirstOrDefault(member => member.Id == id);
}

public sealed class Member
{
    public Guid Id { get; set; }
    public string Email { get; set; } = "";
    public string Password { get; set; } = "";
    public string Standing { get; set; } = "User";
    public Guid? ParentUserId { get; set; }
    public string? ManagerEmail { get; set; }
    public List<string> Rights { get; set; } = [];
    public bool EmailOtp { get; set; }
    public bool TwoFactor { get; set; }
    public string? AppLockPin { get; set; }
    public int AppLockGraceSeconds { get; set; }
    public List<DeviceView> Devices { get; set; } = [];
    public Dictionary<string, KycAnswer> Kyc { get; set; } = [];
    public List<KycDocumentSeed> Documents { get; set; } = [];

    // Runtime only.
    public DateTimeOffset? AppLockChangedAtUtc { get; set; }
    public int PinFailures { get; set; }
    public DateTimeOffset? AppLockLockedUntilUtc { get; set; }
    public int PasswordFailures { get; set; }
    public DateTimeOffset? SignInLockedUntilUtc { get; set; }
    public string? PendingCode { get; set; }
    public DateTimeOffset? KycUpdatedAtUtc { get; set; }

    public bool Has(string right) => Rights.Contains(right, StringComparer.Ordinal);
}

public sealed class KycAnswer
{
    public string? LiveText { get; set; }
    public string? ProposedText { get; set; }
    public string State { get; set; } = "Draft";
    public Guid? LiveDocumentId { get; set; }
    public Guid? ProposedDocumentId { get; set; }
    public DateTimeOffset? SubmittedAtUtc { get; set; }
    public DateTimeOffset? DecidedAtUtc { get; set; }
    public string? DecisionReason { get; set; }

    public bool IsAnswered => LiveText is not null || ProposedText is not null || LiveDocumentId is not null || ProposedDocumentId is not null;
}

public sealed record KycSectionSeed(string Key, string TitleKey, List<KycFieldSeed> Fields);

public sealed record KycFieldSeed(
    string Field, string Kind, bool IsRequired, bool IsSensitive, string? DocumentType, int MaxLength, List<KycOptionView>? Options);

public sealed class KycDocumentSeed
{
    public Guid DocumentId { get; set; }
    public string FileName { get; set; } = "";
    public string ContentType { get; set; } = "";
    public string DocumentTypeLabelKey { get; set; } = "";
    public string Status { get; set; } = "";
    public DateTimeOffset? ScannedAtUtc { get; set; }
    public string? DecisionReason { get; set; }
    public string ContentBase64 { get; set; } = "";

    public byte[] Content => Convert.FromBase64String(ContentBase64);

    public KycDocumentView View() => new(DocumentId, FileName, ContentType, Content.LongLength, DocumentTypeLabelKey, Status, ScannedAtUtc, DecisionReason);
}

public sealed record WallSeed(List<WallDisplayStateResponse> Displays, List<WallGroupResponse> Groups, List<string> Scopes, List<WallTakeoverResponse> Takeovers);

public sealed class ViewingSession
{
    public Guid SessionId { get; init; }
    public Guid EndpointId { get; init; }
    public Guid MemberId { get; init; }
    public string MediaToken { get; init; } = "";
    public DateTimeOffset ExpiresAtUtc { get; init; }
    public DateTimeOffset? ClosedAtUtc { get; set; }
}

public sealed class ShareLink
{
    public Guid OwnerId { get; init; }
    public string Secret { get; init; } = "";
    public ShareLinkResponse View { get; set; } = null!;
}
