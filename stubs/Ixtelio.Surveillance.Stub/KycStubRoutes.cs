// Stand-in for the surveillance host (a server this project does not have): verification (KYC)
// for the member's own profile and for reviewers. A field starts as an unanswered Draft; an
// answered Draft moves to PendingReview on submit, back to Draft on withdraw, to Approved or
// Rejected on a decision and to Reopened on a reopen; the profile's state and summary are
// worked out from its fields on every read.
using Ixtelio.Shared.Contracts.Surveillance;
using static Ixtelio.Surveillance.Stub.StubHost;

namespace Ixtelio.Surveillance.Stub;

internal static class KycStubRoutes
{
    private const string ReviewRight = "kyc.review";

    public static void Map(RouteGroupBuilder api, StubState s)
    {
        api.MapGet("/me/kyc", (HttpContext context) => { lock (s) return Ok(Profile(s, Me(context), self: true)); });

        api.MapPut("/me/kyc/draft", (HttpContext context, KycSaveDraftRequest body) =>
        {
            lock (s) return Change(s, Me(context), body.Fields, submit: false);
        });

        api.MapPost("/me/kyc/submit", (HttpContext context, KycSubmitRequest body) =>
        {
            lock (s) return Change(s, Me(context), body.Fields, submit: true);
        });

        api.MapPost("/me/kyc/withdraw", (HttpContext context, KycWithdrawRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (Answer(s, me, body.Section, body.Field) is not { } answer)
                    return Refuse(400, "kyc.field-unknown", "No such field.");
                if (string.IsNullOrWhiteSpace(body.Reason))
                    return Refuse(400, "kyc.reason-required", "Give a reason.");
                if (answer.State != "PendingReview")
                    return Refuse(409, "kyc.field-not-pending", "Only a field waiting for review can be withdrawn.");
                answer.State = "Draft";
                answer.SubmittedAtUtc = null;
                me.KycUpdatedAtUtc = DateTimeOffset.UtcNow;
                return Ok(Profile(s, me, self: true));
            }
        });

        api.MapGet("/me/kyc/documents/{documentId}/content", (HttpContext context, string documentId) =>
        {
            lock (s) return Document(Me(context), documentId);
        });

        api.MapGet("/kyc/queue", (HttpContext context) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (!me.Has(ReviewRight))
                    return Forbidden("kyc.review-forbidden");
                var take = int.TryParse(context.Request.Query["take"], out var asked) ? asked : 50;
                var skip = int.TryParse(context.Request.Query["skip"], out var skipped) ? skipped : 0;
                var waiting = s.Members.Where(member => member.Id != me.Id)
                    .Select(member => (member, profile: Profile(s, member, self: false)))
                    .Where(pair => pair.profile.PendingCount > 0)
                    .Select(pair => new KycQueueItem(pair.member.Id, pair.member.Email, pair.profile.State, pair.profile.PendingCount,
                        pair.member.Kyc.Values.Max(answer => answer.SubmittedAtUtc), s.Tenant.DisplayName))
                    .OrderBy(item => item.LastSubmittedAtUtc).ToList();
                var page = waiting.Skip(skip).Take(take).ToList();
                return Ok(new KycQueueView(page, skip + page.Count < waiting.Count));
            }
        });

        api.MapGet("/kyc/{userId}", (HttpContext context, string userId) =>
        {
            lock (s)
            {
                if (!Me(context).Has(ReviewRight))
                    return Forbidden("kyc.review-forbidden");
                return Subject(s, userId) is { } subject ? Ok(Profile(s, subject, self: false, viewer: Me(context))) : Missing("member");
            }
        });

        api.MapPost("/kyc/{userId}/fields/{section}/{field}/decision", (HttpContext context, string userId, string section, string field, KycDecisionRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (Review(s, me, userId, section, field, out var subject, out var answer) is { } refused)
                    return refused;
                var approve = string.Equals(body.Decision, "approve", StringComparison.OrdinalIgnoreCase);
                if (!approve && !string.Equals(body.Decision, "reject", StringComparison.OrdinalIgnoreCase))
                    return Refuse(400, "kyc.decision-unknown", "The decision is approve or reject.");
                if (!approve && string.IsNullOrWhiteSpace(body.Reason))
                    return Refuse(400, "kyc.reason-required", "Give a reason for rejecting.");
                if (answer.State != "PendingReview")
                    return Refuse(409, "kyc.field-not-pending", "Only a field waiting for review can be decided.");
                var now = DateTimeOffset.UtcNow;
                var document = subject.Documents.FirstOrDefault(d => d.DocumentId == answer.ProposedDocumentId);
                if (approve)
                {
                    answer.LiveText = answer.ProposedText ?? answer.LiveText;
                    answer.ProposedText = null;
                    answer.LiveDocumentId = answer.ProposedDocumentId ?? answer.LiveDocumentId;
                    answer.ProposedDocumentId = null;
                }

                answer.State = approve ? "Approved" : "Rejected";
                answer.DecidedAtUtc = now;
                answer.DecisionReason = string.IsNullOrWhiteSpace(body.Reason) ? null : body.Reason.Trim();
                if (document is not null)
                {
                    document.Status = answer.State;
                    document.DecisionReason = answer.DecisionReason;
                }

                subject.KycUpdatedAtUtc = now;
                return Ok(Profile(s, subject, self: false, viewer: me));
            }
        });

        api.MapPost("/kyc/{userId}/fields/{section}/{field}/reopen", (HttpContext context, string userId, string section, string field, KycReopenRequest body) =>
        {
            lock (s)
            {
                var me = Me(context);
                if (Review(s, me, userId, section, field, out var subject, out var answer) is { } refused)
                    return refused;
                if (string.IsNullOrWhiteSpace(body.Reason))
                    return Refuse(400, "kyc.reason-required", "Give a reason for reopening.");
                if (answer.State is not ("Approved" or "Rejected"))
                    return Refuse(409, "kyc.field-not-decided", "Only a decided field can be reopened.");
                answer.State = "Reopened";
                answer.DecidedAtUtc = DateTimeOffset.UtcNow;
                answer.DecisionReason = body.Reason.Trim();
                subject.KycUpdatedAtUtc = answer.DecidedAtUtc;
                return Ok(Profile(s, subject, self: false, viewer: me));
            }
        });

        api.MapGet("/kyc/{userId}/documents/{documentId}/content", (HttpContext context, string userId, string documentId) =>
        {
            lock (s)
            {
                if (!Me(context).Has(ReviewRight))
                    return Forbidden("kyc.review-forbidden");
                return Subject(s, userId) is { } subject ? Document(subject, documentId) : Missing("member");
            }
        });
    }

    /// <summary>The profile as the member sees it (<paramref name="self"/>) or as a reviewer does.</summary>
    internal static KycProfileView Profile(StubState s, Member subject, bool self, Member? viewer = null)
    {
        var reviewing = !self && viewer is not null && viewer.Id != subject.Id;
        var sections = s.KycSections.Select(section => new KycSectionView(section.Key, section.TitleKey, section.Fields
            .Select(field => Field(section.Key, field, Answer(s, subject, section.Key, field.Field)!, self, reviewing)).ToList())).ToList();
        var fields = sections.SelectMany(section => section.Fields).ToList();
        var required = fields.Where(field => field.IsRequired).ToList();
        int Count(string state) => required.Count(field => field.State == state);
        var state = fields.Any(f => f.State == "PendingReview") ? "PendingReview"
            : fields.Any(f => f.State == "Rejected") ? "Rejected"
            : fields.Any(f => f.State == "Reopened") ? "Reopened"
            : required.Count > 0 && Count("Approved") == required.Count ? "Approved"
            : fields.Any(f => f.State == "Approved") ? "PartiallyApproved"
            : "Draft";
        var summary = new KycSummaryView(fields.Count, required.Count, Count("Approved"), Count("PendingReview"), Count("Rejected"),
            required.Count == 0 ? 100 : Count("Approved") * 100 / required.Count);
        var updated = subject.KycUpdatedAtUtc ?? subject.Kyc.Values.SelectMany(a => new[] { a.SubmittedAtUtc, a.DecidedAtUtc }).Max();
        return new KycProfileView(subject.Id, subject.Email, state, self || viewer?.Id == subject.Id, reviewing, self,
            subject.Kyc.Values.Any(answer => answer.IsAnswered), fields.Count(f => f.State == "PendingReview"), updated, sections,
            subject.Documents.Select(document => document.View()).ToList(), summary);
    }

    private static KycFieldView Field(string section, KycFieldSeed seed, KycAnswer answer, bool self, bool reviewing)
    {
        var document = seed.Kind == "Document";
        IReadOnlyList<string> actions = self
            ? answer.State == "PendingReview" ? ["Withdraw"] : document ? [] : ["SaveDraft", "Submit"]
            : !reviewing ? []
            : answer.State == "PendingReview" ? ["Approve", "Reject"]
            : answer.State is "Approved" or "Rejected" ? ["Reopen"] : [];
        var key = "kyc_" + section.ToLowerInvariant() + "_" + seed.Field.ToLowerInvariant();
        return new KycFieldView(section, seed.Field, section + "/" + seed.Field, key, key + "_hint", seed.Kind, seed.IsRequired, seed.IsSensitive,
            seed.DocumentType ?? "", answer.State, answer.LiveText!, answer.ProposedText!, answer.LiveDocumentId, answer.ProposedDocumentId,
            seed.Options ?? [], seed.MaxLength, answer.SubmittedAtUtc, answer.DecidedAtUtc, answer.DecisionReason!, actions);
    }

    /// <summary>The member's answer to a known field, created empty on first use; null for a field the form does not have.</summary>
    private static KycAnswer? Answer(StubState s, Member member, string section, string field)
    {
        var seed = s.KycSections.FirstOrDefault(x => x.Key == section)?.Fields.FirstOrDefault(x => x.Field == field);
        if (seed is null)
            return null;
        var path = section + "/" + field;
        if (!member.Kyc.TryGetValue(path, out var answer))
            member.Kyc[path] = answer = new KycAnswer();
        return answer;
    }

    /// <summary>Saves every change as a draft (all or none), then on submit sends every draft for review.</summary>
    private static IResult Change(StubState s, Member me, IReadOnlyList<KycFieldChange>? changes, bool submit)
    {
        changes ??= [];
        foreach (var change in changes)
        {
            var seed = s.KycSections.FirstOrDefault(x => x.Key == change.Section)?.Fields.FirstOrDefault(x => x.Field == change.Field);
            if (seed is null)
                return Refuse(400, "kyc.field-unknown", "No such field: " + change.Section + "/" + change.Field + ".");
            if (seed.Kind == "Document" || Answer(s, me, change.Section, change.Field)!.State == "PendingReview")
                return Refuse(409, "kyc.field-locked", "The field " + change.Section + "/" + change.Field + " cannot be changed now.");
            if (seed.MaxLength > 0 && (change.Text ?? "").Trim().Length > seed.MaxLength)
                return Refuse(400, "kyc.field-too-long", "The answer to " + change.Section + "/" + change.Field + " is too long.");
        }

        var now = DateTimeOffset.UtcNow;
        foreach (var change in changes)
        {
            var answer = Answer(s, me, change.Section, change.Field)!;
            answer.ProposedText = (change.Text ?? "").Trim();
            answer.State = "Draft";
        }

        if (submit)
        {
            var drafts = me.Kyc.Values.Where(answer => answer.State == "Draft" && answer.IsAnswered).ToList();
            if (drafts.Count == 0)
                return Refuse(409, "kyc.nothing-to-submit", "There is nothing to submit.");
            foreach (var answer in drafts)
            {
                answer.State = "PendingReview";
                answer.SubmittedAtUtc = now;
            }
        }

        me.KycUpdatedAtUtc = now;
        return Ok(Profile(s, me, self: true));
    }

    private static Member? Subject(StubState s, string userId) => TryId(userId, out var id) ? s.Member(id) : null;

    private static IResult? Review(StubState s, Member me, string userId, string section, string field, out Member subject, out KycAnswer answer)
    {
        subject = null!;
        answer = null!;
        if (!me.Has(ReviewRight))
            return Forbidden("kyc.review-forbidden");
        if (Subject(s, userId) is not { } found)
            return Missing("member");
        if (found.Id == me.Id)
            return Refuse(403, "kyc.self-review", "No one reviews their own verification.");
        if (Answer(s, found, section, field) is not { } known)
            return Refuse(400, "kyc.field-unknown", "No such field.");
        subject = found;
        answer = known;
        return null;
    }

    private static IResult Document(Member owner, string documentId)
    {
        var document = TryId(documentId, out var id) ? owner.Documents.FirstOrDefault(d => d.DocumentId == id) : null;
        return document is null
            ? Missing("document")
            : TypedResults.Bytes(document.Content, document.ContentType, enableRangeProcessing: true);
    }
}
