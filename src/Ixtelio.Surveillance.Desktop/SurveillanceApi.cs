/*
 * Wraps the foundation IxtelioApiClient with typed calls to the surveillance host. Each public
 * method builds a route and hands it to the client's GetAsync, PostAsync, PutAsync, DeleteAsync or
 * OpenMediaAsync, then turns the returned JsonElement into a typed ApiResult. A client failure is
 * relayed unchanged. A body that cannot be read as the expected shape becomes an ApiFailure of
 * kind Malformed carrying the OK status code. ReadOne, ReadList and ReadPage read with NativeJson,
 * GetAsync with GetJson, Read with AppLockJson, and sign-in plus the public tenant read with
 * SignInJson, while camera rows and endpoint kinds are walked by hand through TryReadRow and
 * TryReadKinds. The injected client is the only instance state, and ListCamerasAsync is the only
 * method that loops over pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Text.Json.Serialization;
using Ixtelio.Desktop.Foundation;
using Ixtelio.Desktop.Kit;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop
{
    /// <summary>
    /// The native client's reads and commands against the surveillance host,
    /// sent over the foundation client's authenticated app channel rather than
    /// duplicating HTTP, routing or safe-failure handling.
    /// </summary>
    public sealed class SurveillanceApi
    {
        // One directory page, and the cap on how many pages one listing reads.
        private const int PageSize = 200;
        /// <summary>
        /// When every page is full, the cap allows at most 100 × 200 = 20,000 rows. A directory
        /// that still reports more after the hundredth page fails the whole listing rather than
        /// returning a truncated one.
        /// </summary>
        private const int MaxPages = 100;

        /// <summary>
        /// Used by ReadOne, ReadList and ReadPage through Parse. Web defaults match camelCase
        /// property names without regard to case. RespectRequiredConstructorParameters makes a body
        /// that omits a required constructor parameter throw JsonException, which Parse turns into
        /// null and the callers turn into a Malformed failure.
        /// </summary>
        private static readonly JsonSerializerOptions NativeJson = new(JsonSerializerDefaults.Web)
        {
            RespectRequiredConstructorParameters = true,
        };

        /// <summary>
        /// Used only by the private GetAsync helper, with the same settings as NativeJson. A
        /// missing required constructor parameter is again a JsonException and so a Malformed
        /// result.
        /// </summary>
        private static readonly JsonSerializerOptions GetJson = new(JsonSerializerDefaults.Web)
        {
            RespectRequiredConstructorParameters = true,
        };

        /// <summary>
        /// Used by AttemptSignInAsync for both the challenge body and the session body, and also by
        /// PublicTenantAsync.
        /// </summary>
        private static readonly JsonSerializerOptions SignInJson = new(JsonSerializerDefaults.Web)
        {
            RespectRequiredConstructorParameters = true,
        };

        // The app lock view is rendered as the host sends it, so the client never
        // reimplements PIN policy -- it only reads and sends.
        private static readonly JsonSerializerOptions AppLockJson = new(JsonSerializerDefaults.Web);

        /// <summary>
        /// The single piece of instance state. Every request, including media opens, goes through
        /// it, and its failures are only relayed by this class, never rewritten.
        /// </summary>
        private readonly IxtelioApiClient _client;

        public SurveillanceApi(IxtelioApiClient client) => _client = client;

        /// <summary>
        /// Reads the client's origin on each access rather than caching it.
        /// </summary>
        public Uri Origin => _client.Origin;

        /// <summary>The signed-in member's own app lock state.</summary>
        public async Task<ApiResult<AppLockView>> ReadAppLockAsync(CancellationToken cancellationToken)
            => Read<AppLockView>(await _client.GetAsync(
                "api/v1/surveillance/me/app-lock", cancellationToken));

        /// <summary>Sets or changes the member's own app lock PIN.</summary>
        public async Task<ApiResult<AppLockView>> SaveAppLockAsync(
            string currentPin, string password, string newPin, CancellationToken cancellationToken)
            => Read<AppLockView>(await _client.PostAsync(
                "api/v1/surveillance/me/app-lock",
                new SaveAppLockRequest(currentPin, password, newPin),
                cancellationToken));

        /// <summary>Removes the member's own app lock.</summary>
        public async Task<ApiResult<AppLockView>> RemoveAppLockAsync(
            string password, CancellationToken cancellationToken)
            => Read<AppLockView>(await _client.DeleteAsync(
                "api/v1/surveillance/me/app-lock",
                new RemoveAppLockRequest(password),
                cancellationToken));

        /// <summary>Checks an entered PIN against the member's app lock.</summary>
        public async Task<ApiResult<VerifyAppLockResponse>> VerifyAppLockAsync(
            string pin, CancellationToken cancellationToken)
            => Read<VerifyAppLockResponse>(await _client.PostAsync(
                "api/v1/surveillance/me/app-lock/verify",
                new VerifyAppLockRequest(pin),
                cancellationToken));

        /// <summary>
        /// Shared reader for the four app-lock calls. Unlike ReadOne it deserializes with
        /// AppLockJson, which does not set RespectRequiredConstructorParameters, so a body missing
        /// a constructor parameter binds that parameter to its default instead of failing.
        /// </summary>
        private static ApiResult<T> Read<T>(ApiResult<JsonElement> result)
        {
            // A client failure is relayed as is; only a successful exchange reaches the body
            // check.
            if (!result.Succeeded)
            {
                return ApiResult<T>.Failed(result.Failure);
            }

            try
            {
                // The element is turned into raw JSON text and parsed from that string, whereas
                // the other readers deserialize the JsonElement directly.
                var parsed = JsonSerializer.Deserialize<T>(result.Value.GetRawText(), AppLockJson);
                // A JSON null body deserializes to null for a reference type. It is reported as
                // Malformed rather than as a success with no value.
                return parsed is null
                    ? ApiResult<T>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK))
                    : ApiResult<T>.Success(parsed);
            }
            catch (JsonException)
            {
                // Any JsonException, such as a wrong value type for a property, ends here with the
                // same Malformed failure as the null case.
                return ApiResult<T>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
            }
        }

        /// <summary>
        /// The tenant's own company name and branding for its own wall.
        /// </summary>
        public async Task<ApiResult<TenantPublicView>> PublicTenantAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client
                .GetAsync("api/v1/surveillance/public/tenant", cancellationToken);
            if (!result.Succeeded)
            {
                return ApiResult<TenantPublicView>.Failed(result.Failure);
            }

            try
            {
                // Deserializes with SignInJson rather than GetJson. A null result and a
                // JsonException both end in the same Malformed failure that GetAsync gives.
                var view = JsonSerializer.Deserialize<TenantPublicView>(
                    result.Value, SignInJson);
                return view is null
                    ? ApiResult<TenantPublicView>.Failed(
                        new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK))
                    : ApiResult<TenantPublicView>.Success(view);
            }
            catch (JsonException)
            {
                return ApiResult<TenantPublicView>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
            }
        }

        /// <summary>
        /// The endpoints the directory returns, read by offset over the stateless
        /// <c>take</c>/<c>skip</c> page contract with a <c>MaxPages</c> cap. Any
        /// transport, status or malformed-item outcome is one safe failure, as is
        /// an empty page that still claims more; a failed page never reports a
        /// partial list.
        /// </summary>
        public async Task<ApiResult<IReadOnlyList<CameraRow>>> ListCamerasAsync(
            CancellationToken cancellationToken)
        {
            // Rows accumulate across pages and are returned only once the host reports no more, so
            // any failed page discards everything read so far.
            var rows = new List<CameraRow>();
            // The offset advances by the number of items actually received, not by PageSize, so
            // short pages are still walked without gaps. Example: a page of 200 items with hasMore
            // true, then 50 with hasMore false, sends requests at skip 0 and skip 200 and returns
            // 250 rows.
            var skip = 0;
            var pages = 0;
            // The loop exits only through a return: success when hasMore is false, or one of the
            // failures below.
            while (true)
            {
                // Post-increment: the first pass tests 0 and leaves pages at 1, so exactly
                // MaxPages requests can be made. The check fails only on what would be request
                // 101.
                if (pages++ >= MaxPages)
                {
                    return ApiResult<IReadOnlyList<CameraRow>>.Failed(
                        new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
                }

                // skip is formatted with the invariant culture so the query text does not depend
                // on the thread's current culture.
                var page = await _client.GetAsync(
                        "api/v1/surveillance/endpoints?take=" + PageSize
                            + "&skip=" + skip.ToString(CultureInfo.InvariantCulture),
                        cancellationToken);
                // A transport or status failure on any page, including a later one, ends the
                // listing with that page's failure.
                if (!page.Succeeded)
                {
                    return ApiResult<IReadOnlyList<CameraRow>>.Failed(page.Failure);
                }

                // A page that is not an object with an items array and a boolean hasMore, or that
                // holds any row TryReadRow rejects, fails the whole listing with the Malformed
                // failure TryReadPage supplies.
                if (!TryReadPage(
                    page.Value, out var items, out var hasMore, out var malformed))
                {
                    return ApiResult<IReadOnlyList<CameraRow>>.Failed(malformed);
                }

                // Rows are appended before hasMore is tested, so the final page's items are part
                // of the result.
                rows.AddRange(items);
                skip += items.Count;
                // This check comes before the empty-page test, so an empty directory (zero items
                // and hasMore false on the first page) succeeds with an empty list.
                if (!hasMore)
                {
                    return ApiResult<IReadOnlyList<CameraRow>>.Success(rows);
                }

                // An empty page that still claims more would request the same skip again and
                // again. It is treated as Malformed at once instead of using up the remaining
                // pages.
                if (items.Count == 0)
                {
                    return ApiResult<IReadOnlyList<CameraRow>>.Failed(
                        new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
                }
            }
        }

        // The directory's page item is one record per endpoint, projected to the
        // native row.
        private static bool TryReadPage(
            JsonElement root, out List<CameraRow> rows, out bool hasMore, out ApiFailure malformed)
        {
            // The outputs are set up front because every out parameter must be assigned on each
            // return path, including the early false returns.
            rows = [];
            hasMore = false;
            // The failure handed back is always the same Malformed value; ListCamerasAsync uses it
            // only when this method returns false.
            malformed = new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK);
            // The envelope must carry both properties. hasMore must be a JSON boolean, so a string
            // "true" or a number is rejected rather than coerced.
            if (root.ValueKind != JsonValueKind.Object
                || !root.TryGetProperty("items", out var items)
                || items.ValueKind != JsonValueKind.Array
                || !root.TryGetProperty("hasMore", out var more)
                || more.ValueKind is not (JsonValueKind.True or JsonValueKind.False))
            {
                return false;
            }

            // hasMore is set before the items are checked, but when a row is rejected the method
            // returns false and the caller ignores it.
            hasMore = more.GetBoolean();
            foreach (var item in items.EnumerateArray())
            {
                // One unreadable row rejects the page. Rows added before it are dropped along with
                // the page, so no partial page reaches the caller.
                if (!TryReadRow(item, out var row))
                {
                    return false;
                }

                rows.Add(row);
            }

            return true;
        }

        /// <summary>
        /// Projects one directory item into a CameraRow, both for listed pages and for the single
        /// item that create and retire return. A valid item is an object whose id string parses as
        /// a Guid, with non-empty string name, kind and connectionState. location and lastSeenAtUtc
        /// are optional and never cause a rejection.
        /// </summary>
        private static bool TryReadRow(JsonElement item, out CameraRow row)
        {
            // null! only satisfies the out assignment; callers read row only after a true return.
            row = null!;
            // The conditions short-circuit in order, so a bad id stops the check before any name
            // is read. An id sent as a JSON number, or as a non-Guid string such as "cam-1", fails
            // here.
            if (item.ValueKind != JsonValueKind.Object
                || !item.TryGetProperty("id", out var id)
                || id.ValueKind != JsonValueKind.String
                || !Guid.TryParse(id.GetString(), out var endpointId)
                || !TryReadName(item, "name", out var name)
                || !TryReadName(item, "kind", out var kind)
                || !TryReadName(item, "connectionState", out var connectionState))
            {
                return false;
            }

            // A location that is absent, JSON null or any non-string value becomes null rather
            // than failing the row.
            string? location = null;
            if (item.TryGetProperty("location", out var place)
                && place.ValueKind == JsonValueKind.String)
            {
                location = place.GetString();
            }

            // The timestamp is kept only when it is a string that TryGetDateTime accepts in its
            // ISO 8601 form. An unparseable value leaves it null instead of rejecting the row,
            // unlike a bad id.
            DateTime? lastSeenAtUtc = null;
            if (item.TryGetProperty("lastSeenAtUtc", out var seen)
                && seen.ValueKind == JsonValueKind.String
                && seen.TryGetDateTime(out var value))
            {
                lastSeenAtUtc = value;
            }

            row = new CameraRow(endpointId, name, kind, connectionState, location, lastSeenAtUtc);
            return true;
        }

        /// <summary>
        /// Accepts a property only when it is a JSON string of at least one character. Whitespace
        /// such as " " passes, while an empty string, null or a number fails.
        /// </summary>
        private static bool TryReadName(JsonElement item, string property, out string value)
        {
            // value is set to empty so the out contract holds on the false path, where TryReadRow
            // discards it.
            value = string.Empty;
            if (item.TryGetProperty(property, out var probe)
                && probe.ValueKind == JsonValueKind.String
                && probe.GetString() is { Length: > 0 } text)
            {
                value = text;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The signed-in member's own profile.
        /// </summary>
        public Task<ApiResult<KycOwnProfileView>> OwnProfileAsync(CancellationToken cancellationToken)
            => GetAsync<KycOwnProfileView>("api/v1/surveillance/me/profile", cancellationToken);

        /// <summary>
        /// The member's own verification cases with their own sections.
        /// </summary>
        public Task<ApiResult<KycProfileView>> OwnKycAsync(CancellationToken cancellationToken)
            => GetAsync<KycProfileView>("api/v1/surveillance/me/kyc", cancellationToken);

        /// <summary>Writes the member's own editable field drafts.</summary>
        public Task<ApiResult<KycProfileView>> SaveKycDraftAsync(
            IReadOnlyList<KycFieldChange> fields, CancellationToken cancellationToken)
            => PutReadAsync<KycProfileView>(
                "api/v1/surveillance/me/kyc/draft", new KycSaveDraftRequest(fields), cancellationToken);

        /// <summary>Submits the member's own field drafts for review.</summary>
        public Task<ApiResult<KycProfileView>> SubmitKycAsync(
            IReadOnlyList<KycFieldChange> fields, CancellationToken cancellationToken)
            => PostReadAsync<KycProfileView>(
                "api/v1/surveillance/me/kyc/submit", new KycSubmitRequest(fields), cancellationToken);

        /// <summary>Withdraws the member's own submitted field.</summary>
        public Task<ApiResult<KycProfileView>> WithdrawKycAsync(
            string section, string field, string reason, CancellationToken cancellationToken)
            => PostReadAsync<KycProfileView>(
                "api/v1/surveillance/me/kyc/withdraw",
                new KycWithdrawRequest(section, field, reason),
                cancellationToken);

        /// <summary>The verification review queue.</summary>
        public Task<ApiResult<KycQueueView>> KycQueueAsync(
            int take, int skip, CancellationToken cancellationToken)
            => GetAsync<KycQueueView>(
                "api/v1/surveillance/kyc/queue?take=" + take.ToString(CultureInfo.InvariantCulture)
                    + "&skip=" + skip.ToString(CultureInfo.InvariantCulture),
                cancellationToken);

        /// <summary>One member's review detail.</summary>
        public Task<ApiResult<KycProfileView>> KycProfileAsync(
            Guid userId, CancellationToken cancellationToken)
            => GetAsync<KycProfileView>(KycRoutes.Profile(userId), cancellationToken);

        /// <summary>The reviewer's approve or reject verdict on one field.</summary>
        public Task<ApiResult<KycProfileView>> DecideKycFieldAsync(
            Guid userId, string section, string field, bool approve, string reason,
            CancellationToken cancellationToken)
            => PostReadAsync<KycProfileView>(
                KycRoutes.Decision(userId, section, field),
                new KycDecisionRequest(approve ? "approve" : "reject", reason),
                cancellationToken);

        /// <summary>The reviewer's reopen of a reviewed field.</summary>
        public Task<ApiResult<KycProfileView>> ReopenKycFieldAsync(
            Guid userId, string section, string field, string reason,
            CancellationToken cancellationToken)
            => PostReadAsync<KycProfileView>(
                KycRoutes.Reopen(userId, section, field),
                new KycReopenRequest(reason),
                cancellationToken);

        /// <summary>The signed-in member's own security preference.</summary>
        public Task<ApiResult<SecurityPreferenceView>> OwnSecurityAsync(
            CancellationToken cancellationToken)
            => GetAsync<SecurityPreferenceView>(
                "api/v1/surveillance/me/security", cancellationToken);

        /// <summary>Updates the member's own email-OTP preference.</summary>
        public Task<ApiResult<SecurityPreferenceView>> UpdateEmailOtpAsync(
            bool enabled, string currentPassword, CancellationToken cancellationToken)
            => PutReadAsync<SecurityPreferenceView>(
                "api/v1/surveillance/me/security/otp",
                new UpdateEmailOtpRequest(enabled, currentPassword),
                cancellationToken);

        /// <summary>
        /// The whole directory as a tree.
        /// </summary>
        public Task<ApiResult<SurveillanceTreeView>> TreeAsync(CancellationToken cancellationToken)
            => GetAsync<SurveillanceTreeView>("api/v1/surveillance/workspace/tree", cancellationToken);

        /// <summary>
        /// Opens one verification document: a reviewer's route when a subject is
        /// given, otherwise the member's own.
        /// </summary>
        public Task<ApiResult<IxtelioMediaResource>> OpenKycDocumentAsync(
            Guid? subjectUserId, Guid documentId, CancellationToken cancellationToken)
            => _client.OpenMediaAsync(
                subjectUserId is { } subject
                    ? KycRoutes.ReviewDocument(subject, documentId)
                    : KycRoutes.OwnDocument(documentId),
                cancellationToken);

        /// <summary>
        /// PUT counterpart of PostReadAsync: it relays a client failure and otherwise reads the
        /// body through ReadOne with NativeJson.
        /// </summary>
        private async Task<ApiResult<T>> PutReadAsync<T>(
            string path, object body, CancellationToken cancellationToken)
        {
            var raw = await _client.PutAsync(path, body, cancellationToken);
            return raw.Succeeded ? ReadOne<T>(raw.Value) : ApiResult<T>.Failed(raw.Failure);
        }

        /// <summary>
        /// Opens a viewing session for an endpoint.
        /// </summary>
        public async Task<ApiResult<OpenedSessionResponse>> OpenViewingAsync(
            string endpointId, CancellationToken cancellationToken)
        {
            // Passing a null body makes PostReadAsync use the client's bodiless PostAsync overload
            // instead of the one that takes a body.
            return await PostReadAsync<OpenedSessionResponse>(
                SurveillanceRoutes.EndpointsViewingSessionsByEndpointId(endpointId),
                null,
                cancellationToken);
        }

        /// <summary>Closes a viewing session.</summary>
        public async Task<ApiResult<ClosedSessionResponse>> CloseViewingAsync(
            string sessionId, CancellationToken cancellationToken)
        {
            return await PostReadAsync<ClosedSessionResponse>(
                SurveillanceRoutes.ViewingSessionsCloseBySessionId(sessionId),
                null,
                cancellationToken);
        }

        /// <summary>Investigations in the tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<InvestigationResult>>> InvestigationsAsync(
            CancellationToken cancellationToken)
        {
            // The body is expected to be a bare JSON array. ReadList fails on anything else,
            // including an items/hasMore envelope.
            var result = await _client.GetAsync(
                "api/v1/surveillance/investigations", cancellationToken);
            return result.Succeeded ? ReadList<InvestigationResult>(result.Value) : ApiResult<IReadOnlyList<InvestigationResult>>.Failed(result.Failure);
        }

        /// <summary>One investigation by identifier.</summary>
        public async Task<ApiResult<InvestigationDetailResponse>> InvestigationAsync(
            string investigationId, CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                SurveillanceRoutes.InvestigationsByInvestigationId(investigationId),
                cancellationToken);
            return result.Succeeded ? ReadOne<InvestigationDetailResponse>(result.Value) : ApiResult<InvestigationDetailResponse>.Failed(result.Failure);
        }

        /// <summary>Physical-access points in the tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<AccessPointResult>>> AccessPointsAsync(
            CancellationToken cancellationToken)
        {
            // Only one page is requested. ReadPage insists that hasMore is a boolean but does not
            // act on its value, so entries beyond this take=100 page are not fetched. The other
            // take-limited reads below behave the same way.
            var result = await _client.GetAsync(
                "api/v1/surveillance/physical-access/access-points?take=100", cancellationToken);
            return result.Succeeded ? ReadPage<AccessPointResult>(result.Value) : ApiResult<IReadOnlyList<AccessPointResult>>.Failed(result.Failure);
        }

        /// <summary>Physical-access events in the tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<AccessEventResult>>> AccessEventsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/physical-access/access-events?take=100", cancellationToken);
            return result.Succeeded ? ReadPage<AccessEventResult>(result.Value) : ApiResult<IReadOnlyList<AccessEventResult>>.Failed(result.Failure);
        }

        /// <summary>Alarm events in the tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<AlarmEventResult>>> AlarmEventsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/alarms-and-mustering/alarm-events?take=100", cancellationToken);
            return result.Succeeded ? ReadPage<AlarmEventResult>(result.Value) : ApiResult<IReadOnlyList<AlarmEventResult>>.Failed(result.Failure);
        }

        /// <summary>Acknowledges an alarm, the same typed command the host exposes.</summary>
        public async Task<ApiResult<AlarmEventResult>> AcknowledgeAlarmAsync(
            string alarmId, CancellationToken cancellationToken)
        {
            // The request body carries the fixed state text "Acknowledged", and the alarm id goes
            // into the route that SurveillanceRoutes builds.
            return await PostReadAsync<AlarmEventResult>(
                SurveillanceRoutes.AlarmsAndMusteringAlarmEventsAcknowledgeByAlarmEventId(alarmId),
                new AcknowledgeAlarmEventRequest("Acknowledged"),
                cancellationToken);
        }

        /// <summary>Muster sessions in the tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<MusterSummaryResult>>> MusterSessionsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/alarms-and-mustering/muster-sessions?take=100", cancellationToken);
            return result.Succeeded ? ReadPage<MusterSummaryResult>(result.Value) : ApiResult<IReadOnlyList<MusterSummaryResult>>.Failed(result.Failure);
        }

        /// <summary>The entries of one muster session.</summary>
        public async Task<ApiResult<IReadOnlyList<MusterEntryResult>>> MusterEntriesAsync(
            string sessionId, CancellationToken cancellationToken)
        {
            // take=200 is appended to the path the route helper returns. As with the other
            // envelope reads, only this first page is read.
            var result = await _client.GetAsync(
                SurveillanceRoutes.AlarmsAndMusteringMusterSessionsEntriesByMusterSessionId(sessionId) + "?take=200", cancellationToken);
            return result.Succeeded ? ReadPage<MusterEntryResult>(result.Value) : ApiResult<IReadOnlyList<MusterEntryResult>>.Failed(result.Failure);
        }

        /// <summary>
        /// Marks one person accounted for in a muster session on the shared
        /// server, so the same muster log the other clients read records it.
        /// </summary>
        public async Task<ApiResult<MusterEntryResult>> AccountMusterEntryAsync(
            string sessionId, string cardholderId, string subjectUserId, CancellationToken cancellationToken)
        {
            // An id that does not parse as a Guid is sent as null instead of failing the call, so
            // the host receives whichever of the two identifiers parsed. Example: an empty
            // cardholderId with a valid subjectUserId sends only the subject.
            var cardholder = Guid.TryParse(cardholderId, out var cardholderGuid)
                ? (Guid?)cardholderGuid
                : null;
            var subject = Guid.TryParse(subjectUserId, out var subjectGuid)
                ? (Guid?)subjectGuid
                : null;
            // The status text is fixed to "Accounted", and this method always passes null for the
            // three trailing arguments.
            var request = new AccountMusterEntryRequest(cardholder, subject, "Accounted", null, null, null);
            // Unlike MusterEntriesAsync, this PUT goes to the entries route without a take query.
            var result = await _client.PutAsync(
                SurveillanceRoutes.AlarmsAndMusteringMusterSessionsEntriesByMusterSessionId(sessionId),
                request,
                cancellationToken);
            return result.Succeeded ? ReadOne<MusterEntryResult>(result.Value) : ApiResult<MusterEntryResult>.Failed(result.Failure);
        }

        /// <summary>Catalogued recordings for an endpoint.</summary>
        public async Task<ApiResult<IReadOnlyList<RecordingResponse>>> RecordingsAsync(
            string endpointId, CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                SurveillanceRoutes.RecordingsByEndpointId(endpointId) + "?take=100", cancellationToken);
            return result.Succeeded ? ReadPage<RecordingResponse>(result.Value) : ApiResult<IReadOnlyList<RecordingResponse>>.Failed(result.Failure);
        }

        /// <summary>
        /// Opens a recording's protected media resource for the native playback
        /// client.
        /// </summary>
        public Task<ApiResult<IxtelioMediaResource>> OpenRecordingMediaAsync(
            string recordingId, CancellationToken cancellationToken)
        {
            return _client.OpenMediaAsync(
                SurveillanceRoutes.RecordingsMediaByRecordingId(recordingId), cancellationToken);
        }

        /// <summary>
        /// Shared command path for POSTs whose answer is one document. The response is read with
        /// ReadOne, so a null or unreadable body is Malformed.
        /// </summary>
        private async Task<ApiResult<T>> PostReadAsync<T>(
            string path, object? body, CancellationToken cancellationToken)
        {
            // A null body selects the client's bodiless overload; the viewing-session and event
            // commands use that path.
            var result = body is null
                ? await _client.PostAsync(path, cancellationToken)
                : await _client.PostAsync(path, body, cancellationToken);
            return result.Succeeded
                ? ReadOne<T>(result.Value)
                : ApiResult<T>.Failed(result.Failure);
        }

        /// <summary>
        /// Parse turns a JsonException into default, so a thrown error and a JSON null both land in
        /// the same Malformed branch here.
        /// </summary>
        private static ApiResult<T> ReadOne<T>(JsonElement root)
        {
            var parsed = Parse<T>(root);
            return parsed is null
                ? ApiResult<T>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK))
                : ApiResult<T>.Success(parsed);
        }

        /// <summary>
        /// Checks the paging envelope with the same rules as TryReadPage, then reads only the items
        /// array. hasMore must be present and boolean, but its value is dropped.
        /// </summary>
        private static ApiResult<IReadOnlyList<T>> ReadPage<T>(JsonElement root)
        {
            if (root.ValueKind != JsonValueKind.Object
                || !root.TryGetProperty("items", out var items)
                || items.ValueKind != JsonValueKind.Array
                || !root.TryGetProperty("hasMore", out var more)
                || more.ValueKind is not (JsonValueKind.True or JsonValueKind.False))
            {
                return ApiResult<IReadOnlyList<T>>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
            }

            return ReadList<T>(items);
        }

        /// <summary>
        /// Expects a JSON array, either a whole response body or the items of a page. An empty
        /// array succeeds with an empty list.
        /// </summary>
        private static ApiResult<IReadOnlyList<T>> ReadList<T>(JsonElement root)
        {
            if (root.ValueKind != JsonValueKind.Array)
            {
                return ApiResult<IReadOnlyList<T>>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
            }

            var collected = new List<T>();
            foreach (var element in root.EnumerateArray())
            {
                var parsed = Parse<T>(element);
                // The first element Parse cannot read, including a JSON null entry, fails the
                // whole list, and the elements collected before it are discarded.
                if (parsed is null)
                {
                    return ApiResult<IReadOnlyList<T>>.Failed(
                        new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
                }

                collected.Add(parsed);
            }

            return ApiResult<IReadOnlyList<T>>.Success(collected);
        }

        /// <summary>
        /// Deserializes straight from the JsonElement with NativeJson and returns default on
        /// JsonException, so callers test for null instead of catching.
        /// </summary>
        private static T? Parse<T>(JsonElement root)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(root, NativeJson);
            }
            catch (JsonException)
            {
                return default;
            }
        }

        /// <summary>The business analytics kinds available.</summary>
        public async Task<ApiResult<BusinessAnalyticsKindsResponse>> AnalyticsKindsAsync(
            CancellationToken cancellationToken)
        {
            return await GetAsync<BusinessAnalyticsKindsResponse>(
                "api/v1/surveillance/analytics/business/kinds", cancellationToken);
        }

        /// <summary>One analytics kind's read.</summary>
        public async Task<ApiResult<BusinessAnalyticsResponse>> AnalyticsAsync(
            string kind, CancellationToken cancellationToken)
        {
            // The kind is escaped with Uri.EscapeDataString so reserved characters cannot break
            // the query; a kind of "a&b" is sent as "a%26b".
            return await GetAsync<BusinessAnalyticsResponse>(
                "api/v1/surveillance/analytics/business"
                + $"?kind={Uri.EscapeDataString(kind)}", cancellationToken);
        }

        /// <summary>The configured analytics rules.</summary>
        public async Task<ApiResult<IReadOnlyList<AnalyticsRuleResult>>> AnalyticsRulesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/analytics/rules", cancellationToken);
            return result.Succeeded
                ? ReadList<AnalyticsRuleResult>(result.Value)
                : ApiResult<IReadOnlyList<AnalyticsRuleResult>>.Failed(result.Failure);
        }

        /// <summary>The configured alarm zones.</summary>
        public async Task<ApiResult<IReadOnlyList<AlarmZoneResult>>> AlarmZonesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/alarms-and-mustering/alarm-zones?take=100", cancellationToken);
            return result.Succeeded
                ? ReadPage<AlarmZoneResult>(result.Value)
                : ApiResult<IReadOnlyList<AlarmZoneResult>>.Failed(result.Failure);
        }

        /// <summary>The effective remote-storage mode and capacity state.</summary>
        public Task<ApiResult<NasStatusView>> NasStatusAsync(CancellationToken cancellationToken)
        {
            return GetAsync<NasStatusView>(
                "api/v1/surveillance/nas/status", cancellationToken);
        }

        /// <summary>Recent catalogue rows on the active backend.</summary>
        public Task<ApiResult<NasRecordingPage>> NasRecordingsAsync(
            CancellationToken cancellationToken)
        {
            // NasRecordingPage is deserialized whole through GetAsync rather than through
            // ReadPage, so its paging shape comes from that type, not from the items/hasMore
            // check.
            return GetAsync<NasRecordingPage>(
                "api/v1/surveillance/nas/recordings?take=50&skip=0",
                cancellationToken);
        }

        /// <summary>The signed-in member's own notification preferences and states.</summary>
        public Task<ApiResult<NotificationPreferencesView>> NotificationPreferencesAsync(
            CancellationToken cancellationToken)
            => GetAsync<NotificationPreferencesView>(
                "api/v1/notifications/preferences", cancellationToken);

        /// <summary>Notification rules in the caller's tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<NotificationRuleView>>> NotificationRulesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/notification-rules?take=100&skip=0",
                cancellationToken);
            return result.Succeeded
                ? ReadPage<NotificationRuleView>(result.Value)
                : ApiResult<IReadOnlyList<NotificationRuleView>>.Failed(result.Failure);
        }

        /// <summary>Notification deliveries in the caller's tenant.</summary>
        public async Task<ApiResult<IReadOnlyList<NotificationDeliveryView>>> NotificationDeliveriesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                "api/v1/surveillance/notification-deliveries?take=100&skip=0",
                cancellationToken);
            return result.Succeeded
                ? ReadPage<NotificationDeliveryView>(result.Value)
                : ApiResult<IReadOnlyList<NotificationDeliveryView>>.Failed(result.Failure);
        }

        /// <summary>One document read; any defect is a safe failure.</summary>
        private async Task<ApiResult<T>> GetAsync<T>(string path, CancellationToken cancellationToken)
        {
            // Generic single-document read used by most typed getters. It relays client failures
            // and turns a null body or a JsonException into Malformed.
            var result = await _client.GetAsync(path, cancellationToken);
            if (!result.Succeeded)
            {
                return ApiResult<T>.Failed(result.Failure);
            }

            try
            {
                // GetAsync reads with GetJson. Changing one options object does not change
                // the reads that use the others.
                var parsed = JsonSerializer.Deserialize<T>(result.Value, GetJson);
                return parsed is null
                    ? ApiResult<T>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK))
                    : ApiResult<T>.Success(parsed);
            }
            catch (JsonException)
            {
                return ApiResult<T>.Failed(new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
            }
        }

        /// <summary>The signed-in member's active share links on one stream.</summary>
        public async Task<ApiResult<IReadOnlyList<ShareLinkResponse>>> ShareLinksAsync(
            Guid endpointId, CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                ShareLinkRoutes.List(endpointId), cancellationToken);
            return result.Succeeded
                ? ReadList<ShareLinkResponse>(result.Value)
                : ApiResult<IReadOnlyList<ShareLinkResponse>>.Failed(result.Failure);
        }

        /// <summary>Creates a share link and returns it with its address.</summary>
        public async Task<ApiResult<ShareLinkResponse>> CreateShareLinkAsync(
            Guid endpointId, CreateShareLinkRequest request, CancellationToken cancellationToken)
        {
            var result = await _client.PostAsync(
                ShareLinkRoutes.Create(endpointId), request, cancellationToken);
            if (!result.Succeeded)
            {
                return ApiResult<ShareLinkResponse>.Failed(result.Failure);
            }

            // ReadOne covers the unreadable and null cases; the check below adds a rule of its own
            // on the Link property.
            var created = ReadOne<ShareLinkResponse>(result.Value);
            if (!created.Succeeded)
            {
                // A failed read is returned as is, keeping its Malformed kind.
                return created;
            }
            // The browsable address is the whole point of the action; an absent
            // one is a safe failure, never an empty share.
            return created.Value?.Link is { Length: > 0 }
                ? created
                : ApiResult<ShareLinkResponse>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
        }

        /// <summary>Revokes one of the signed-in member's share links.</summary>
        public async Task<ApiResult<ShareLinkResponse>> RevokeShareLinkAsync(
            Guid endpointId, Guid linkId, string reason, CancellationToken cancellationToken)
        {
            // The DELETE carries a body holding the reason, and the revoked link is read back
            // through ReadOne.
            var result = await _client.DeleteAsync(
                ShareLinkRoutes.Revoke(endpointId, linkId),
                new RevokeShareLinkRequest(reason),
                cancellationToken);
            return result.Succeeded
                ? ReadOne<ShareLinkResponse>(result.Value)
                : ApiResult<ShareLinkResponse>.Failed(result.Failure);
        }

        /// <summary>
        /// Exchanges the credentials for an app session token. A second-factor
        /// challenge carries no token; a malformed 200 is a safe failure, never
        /// parsed as a half-empty session.
        /// </summary>
        public Task<SignInOutcome> SignInAsync(
            string email, string password, CancellationToken cancellationToken)
            => AttemptSignInAsync(
                new SignInRequestDto(email, password, null, null, null), cancellationToken);

        /// <summary>
        /// Finishes a pending challenge with the delivered code.
        /// </summary>
        public Task<SignInOutcome> SignInWithCodeAsync(
            string email, string password, string code, CancellationToken cancellationToken)
            => AttemptSignInAsync(
                new SignInRequestDto(email, password, code, null, null), cancellationToken);

        /// <summary>
        /// Both sign-in entry points come here; the only difference between them is whether a code
        /// is put into the request.
        /// </summary>
        private async Task<SignInOutcome> AttemptSignInAsync(
            SignInRequestDto request, CancellationToken cancellationToken)
        {
            var raw = await _client
                .PostAsync("api/v1/surveillance/sign-in", request, cancellationToken);
            if (!raw.Succeeded)
            {
                // A transport or status failure returns an outcome with only the failure set.
                return new SignInOutcome(null, raw.Failure, null);
            }

            var root = raw.Value;
            // The challenge branch is taken only when secondFactorRequired is the JSON literal
            // true. A false, absent or non-boolean flag falls through to the token read.
            if (root.ValueKind == JsonValueKind.Object
                && root.TryGetProperty("secondFactorRequired", out var flag)
                && flag.ValueKind == JsonValueKind.True)
            {
                try
                {
                    // The challenge is deserialized with SignInJson and its flag is checked again
                    // on the typed result. The outcome keeps only the host's Methods.
                    var prompt = JsonSerializer
                        .Deserialize<SignInSecondFactorDto>(root, SignInJson);
                    return prompt is not null && prompt.SecondFactorRequired
                        ? new SignInOutcome(
                            null, null, new SignInSecondFactorChallenge(prompt.Methods))
                        : Malformed();
                }
                catch (JsonException)
                {
                    return Malformed();
                }
            }

            // A body without a challenge must carry a token, and only that token from the
            // deserialized response goes into the outcome.
            try
            {
                var session = JsonSerializer
                    .Deserialize<SignInResponseDto>(root, SignInJson);
                // A null, empty or whitespace-only token is Malformed, so a caller never receives
                // a session outcome that holds an unusable token.
                return session is not null && !string.IsNullOrWhiteSpace(session.Token)
                    ? new SignInOutcome(session.Token, null, null)
                    : Malformed();
            }
            catch (JsonException)
            {
                return Malformed();
            }
        }

        /// <summary>
        /// Every outcome built in this class sets exactly one of its three arguments: the token,
        /// the failure or the challenge.
        /// </summary>
        private static SignInOutcome Malformed() => new(
            null, new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK), null);

        /// <summary>
        /// The signed-in caller's visible capability menu, from which a native
        /// workspace rail derives what to show.
        /// </summary>
        public Task<ApiResult<IReadOnlyList<CapabilityMenuEntry>>> MenuAsync(
            CancellationToken cancellationToken)
            => GetAsync<IReadOnlyList<CapabilityMenuEntry>>(
                "api/v1/surveillance/workspace/menu", cancellationToken);

        /// <summary>
        /// Events for one endpoint, which the Alerts screen acknowledges and
        /// resolves.
        /// </summary>
        public async Task<ApiResult<IReadOnlyList<EventResponse>>> EventsAsync(
            string endpointId, CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    SurveillanceRoutes.EndpointsEventsByEndpointId(endpointId) + "?take=200",
                    cancellationToken);
            return result.Succeeded
                ? ReadPage<EventResponse>(result.Value)
                : ApiResult<IReadOnlyList<EventResponse>>.Failed(result.Failure);
        }

        /// <summary>
        /// Acknowledges an attention event -- an explicit command, never a
        /// render side effect.
        /// </summary>
        public Task<ApiResult<EventResponse>> AcknowledgeEventAsync(
            string eventId, CancellationToken cancellationToken)
            => PostReadAsync<EventResponse>(
                SurveillanceRoutes.EventsAcknowledgeByEventId(eventId), null, cancellationToken);

        /// <summary>Resolves an attention event.</summary>
        public Task<ApiResult<EventResponse>> ResolveEventAsync(
            string eventId, CancellationToken cancellationToken)
            => PostReadAsync<EventResponse>(
                SurveillanceRoutes.EventsResolveByEventId(eventId), null, cancellationToken);

        /// <summary>The signed-in caller's endpoint-health projection.</summary>
        public async Task<ApiResult<IReadOnlyList<CameraHealthResult>>> CameraHealthAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/health", cancellationToken);
            return result.Succeeded
                ? ReadList<CameraHealthResult>(result.Value)
                : ApiResult<IReadOnlyList<CameraHealthResult>>.Failed(result.Failure);
        }

        /// <summary>The tenant's camera-offline threshold.</summary>
        public Task<ApiResult<CameraHealthThresholdResponse>> HealthThresholdAsync(
            CancellationToken cancellationToken)
            => GetAsync<CameraHealthThresholdResponse>(
                "api/v1/surveillance/health/threshold", cancellationToken);

        /// <summary>The tenant's places, flat with parent references.</summary>
        public async Task<ApiResult<IReadOnlyList<LocationNodeResult>>> PlacesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/locations", cancellationToken);
            return result.Succeeded
                ? ReadList<LocationNodeResult>(result.Value)
                : ApiResult<IReadOnlyList<LocationNodeResult>>.Failed(result.Failure);
        }

        /// <summary>Report definitions, in host order.</summary>
        public async Task<ApiResult<IReadOnlyList<ReportResult>>> ReportsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/reports", cancellationToken);
            return result.Succeeded
                ? ReadList<ReportResult>(result.Value)
                : ApiResult<IReadOnlyList<ReportResult>>.Failed(result.Failure);
        }

        /// <summary>The signed-in caller's recent report runs.</summary>
        public async Task<ApiResult<IReadOnlyList<ReportRunResult>>> ReportRunsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/report-runs?take=50&skip=0",
                    cancellationToken);
            return result.Succeeded
                ? ReadPage<ReportRunResult>(result.Value)
                : ApiResult<IReadOnlyList<ReportRunResult>>.Failed(result.Failure);
        }

        /// <summary>
        /// Runs a report and records the run; the host computes the figures.
        /// </summary>
        public Task<ApiResult<ReportRunResult>> RunReportAsync(
            string reportId, CancellationToken cancellationToken)
        {
            // A reportId that is not a Guid fails at once with the Malformed failure and no
            // request is sent. Task.FromResult lets both branches return a task without making the
            // method async.
            return Guid.TryParse(reportId, out var parsed)
                ? PostReadAsync<ReportRunResult>(
                    "api/v1/surveillance/report-runs", new RunReportRequest(parsed), cancellationToken)
                : Task.FromResult(ApiResult<ReportRunResult>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK)));
        }

        /// <summary>The signed-in caller's own sessions.</summary>
        public async Task<ApiResult<IReadOnlyList<DeviceView>>> OwnDevicesAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/me/devices", cancellationToken);
            return result.Succeeded
                ? ReadList<DeviceView>(result.Value)
                : ApiResult<IReadOnlyList<DeviceView>>.Failed(result.Failure);
        }

        /// <summary>
        /// Revokes one of the signed-in caller's own sessions with a recorded
        /// reason.
        /// </summary>
        public Task<ApiResult<DeviceView>> RevokeOwnDeviceAsync(
            string deviceId, string reason, CancellationToken cancellationToken)
            => PostReadAsync<DeviceView>(
                SurveillanceRoutes.MeDevicesRevokeByDeviceId(deviceId),
                new DeviceActionRequest(reason),
                cancellationToken);

        /// <summary>The caller's named view sets, one wire record per layout.</summary>
        public async Task<ApiResult<IReadOnlyList<ViewerLayoutResponse>>> ViewerLayoutsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/viewer-layouts",
                    cancellationToken);
            return result.Succeeded
                ? ReadList<ViewerLayoutResponse>(result.Value)
                : ApiResult<IReadOnlyList<ViewerLayoutResponse>>.Failed(result.Failure);
        }

        /// <summary>
        /// Recent patrol runs with their checkpoint observations.
        /// </summary>
        public async Task<ApiResult<IReadOnlyList<PatrolRunResponse>>> PatrolRunsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/patrol/runs?take=100&skip=0",
                    cancellationToken);
            return result.Succeeded
                ? ReadPage<PatrolRunResponse>(result.Value)
                : ApiResult<IReadOnlyList<PatrolRunResponse>>.Failed(result.Failure);
        }

        /// <summary>
        /// The assembled wall snapshot, read on an explicit refresh.
        /// </summary>
        public Task<ApiResult<WallSnapshotResponse>> WallSnapshotAsync(
            CancellationToken cancellationToken)
            => GetAsync<WallSnapshotResponse>(
                "api/v1/surveillance/wall/snapshot", cancellationToken);

        /// <summary>
        /// The endpoint kinds the host can create, read off the directory's kinds
        /// sub-surface; an unreadable or unexpected body is a safe failure.
        /// </summary>
        public async Task<ApiResult<IReadOnlyList<string>>> ListKindsAsync(
            CancellationToken cancellationToken)
        {
            var result = await _client.GetAsync(
                    "api/v1/surveillance/endpoints/kinds", cancellationToken);
            if (!result.Succeeded)
            {
                return ApiResult<IReadOnlyList<string>>.Failed(result.Failure);
            }

            // TryReadKinds decides the whole outcome, and any defect in the body gives the same
            // Malformed failure.
            return TryReadKinds(result.Value, out var kinds)
                ? ApiResult<IReadOnlyList<string>>.Success(kinds)
                : ApiResult<IReadOnlyList<string>>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
        }

        /// <summary>
        /// Registers an endpoint; the result is the same item the directory
        /// returns, projected like any other row.
        /// </summary>
        public async Task<ApiResult<CameraRow>> CreateCameraAsync(
            string name, string kind, string? location, CancellationToken cancellationToken)
            => ReadCamera(await _client.PostAsync(
                "api/v1/surveillance/endpoints",
                new CreateEndpointRequest(name, kind, location),
                cancellationToken));

        /// <summary>
        /// Retires an endpoint -- a typed command, never a render side effect.
        /// The retired item comes back in the same projection the directory
        /// uses, so the caller swaps the row in place.
        /// </summary>
        public async Task<ApiResult<CameraRow>> RetireCameraAsync(
            Guid endpointId, CancellationToken cancellationToken)
            => ReadCamera(await _client.PostAsync(
                SurveillanceRoutes.EndpointsRetireByEndpointId(
                    endpointId.ToString("D", CultureInfo.InvariantCulture)),
                cancellationToken));

        // A create or retire answers with the item projection the directory
        // lists, so both paths read it through the same row reader the
        // directory page uses, leaving the caller one row to merge.
        private static ApiResult<CameraRow> ReadCamera(ApiResult<JsonElement> result)
        {
            if (!result.Succeeded)
            {
                return ApiResult<CameraRow>.Failed(result.Failure);
            }

            // The body is read as one directory item under the same rules as a listed row, so a
            // create or retire answer missing a name or a Guid id is Malformed.
            return TryReadRow(result.Value, out var row)
                ? ApiResult<CameraRow>.Success(row)
                : ApiResult<CameraRow>.Failed(
                    new ApiFailure(ApiFailureKind.Malformed, (int)HttpStatusCode.OK));
        }

        /// <summary>
        /// The kinds catalog's <c>kinds</c> array, every entry a non-empty
        /// string.
        /// </summary>
        private static bool TryReadKinds(JsonElement root, out IReadOnlyList<string> kinds)
        {
            // Starts as an empty array so the out value is defined on every false return.
            kinds = Array.Empty<string>();
            // The body must be an object holding a kinds array; a bare array of kinds is rejected.
            if (root.ValueKind != JsonValueKind.Object
                || !root.TryGetProperty("kinds", out var source)
                || source.ValueKind != JsonValueKind.Array)
            {
                return false;
            }

            var collected = new List<string>();
            foreach (var entry in source.EnumerateArray())
            {
                // Any non-string entry, JSON null or empty string rejects the whole catalog;
                // whitespace-only strings pass.
                if (entry.ValueKind != JsonValueKind.String
                    || string.IsNullOrEmpty(entry.GetString()))
                {
                    return false;
                }

                // The null-forgiving operator relies on the check above, which has already
                // rejected null and empty values.
                collected.Add(entry.GetString()!);
            }

            // Assigned only after every entry has passed, so the caller never sees a partial list.
            kinds = collected;
            return true;
        }
    }
}
