using System;

namespace Ixtelio.Shared.Contracts.Surveillance;

/// <summary>
/// The relative paths of the SurveillanceHub API, mirroring its composed endpoint specifications
/// (e.g. <c>Tenancy/Users/UsersEndpointSpecifications</c>). They are relative — the base address holds the
/// host — and parameterised routes escape each value they place in the path. Owned here so the SurveillanceHub adapter and its
/// clients share one set of paths; a string a feature hand-writes simply drifts when the path moves.
/// </summary>
public static class SurveillanceRoutes
{
    /// <summary>operator desk sign-in (the hub companion's own root, outside the protected API surface).</summary>
    public const string SignIn = "api/v1/surveillance/sign-in";

    /// <summary>
    /// desk E-mail OTP delivery-channel (start) — mirrors <c>Api/Identity/IdentityEndpointSpecifications.EmailOtpStart</c>; composed under the versioned API base.
    /// </summary>
    public const string AuthEmailOtpStart = "api/v1/surveillance/auth/email-otp/start";

    /// <summary>
    /// desk E-mail OTP delivery-channel (verify) — mirrors <c>Api/Identity/IdentityEndpointSpecifications.EmailOtpVerify</c>; composed under the versioned API base.
    /// </summary>
    public const string AuthEmailOtpVerify = "api/v1/surveillance/auth/email-otp/verify";

    /// <summary>
    /// desk SID/1.1 attestation-challenge — mirrors <c>Surveillance.Api/Identity/IdentityEndpointSpecifications.AttestationChallenge</c>; composed under the versioned API base.
    /// </summary>
    public const string AttestationChallenge = "api/v1/surveillance/attestation/challenge";

    /// <summary>desk app-lock administration (get — the status — / set) — Api/Identity/IdentityEndpointSpecifications.AppLockPath.</summary>
    public const string MeAppLock = "api/v1/surveillance/me/app-lock";

    /// <summary>desk app-lock verify — Api/Identity/IdentityEndpointSpecifications.AppLockVerifyPath.</summary>
    public const string MeAppLockVerify = "api/v1/surveillance/me/app-lock/verify";

    /// <summary>desk location-tree query (read) — mirrors <c>Api/Maps/MapsEndpointSpecifications.LocationsPath</c>; composed under the versioned API base.</summary>
    public const string Locations = "api/v1/surveillance/locations";

    /// <summary>desk location-tree children query (read) — mirrors <c>Api/Maps/MapsEndpointSpecifications.LocationChildrenPath</c>; composed under the versioned API base.</summary>
    public const string LocationsChildren = "api/v1/surveillance/locations/children";

    /// <summary>desk location-tree kinds registry (shared-vocabulary lookup seed; read) — mirrors <c>Api/Maps/MapsEndpointSpecifications.LocationNodeKindsQueryPath</c>; composed under the versioned API base.</summary>
    public const string LocationsNodeKinds = "api/v1/surveillance/locations/node-kinds";

    /// <summary>desk location-tree LocationsByLocationId (create node under a parent, or rename/move a node) — mirrors <c>Api/Maps/MapsEndpointSpecifications.LocationsByLocationId</c>.</summary>
    public static string LocationsByLocationId(string locationId) => "api/v1/surveillance/locations/" + Uri.EscapeDataString(locationId);

    /// <summary>desk location-tree location active state (audit a tenancy Active state-change) — mirrors <c>Api/Maps/MapsEndpointSpecifications.LocationActivePath</c>.</summary>
    public static string LocationsActiveByLocationId(string locationId) => "api/v1/surveillance/locations/" + Uri.EscapeDataString(locationId) + "/active";

    /// <summary>desk curation site (read/save) — mirrors <c>Api/Maps/MapsEndpointSpecifications.SitePath</c>; composed under the versioned API base.</summary>
    public const string Site = "api/v1/surveillance/site";

    /// <summary>desk curation maps (list/create/save) — mirrors <c>Api/Maps/MapsEndpointSpecifications.MapsPath</c>; composed under the versioned API base.</summary>
    public const string Maps = "api/v1/surveillance/maps";

    /// <summary>desk curation map (remove) — mirrors <c>Api/Maps/MapsEndpointSpecifications.MapsByMapId</c>; composed under the versioned API base.</summary>
    public static string MapsByMapId(string mapId) => "api/v1/surveillance/maps/" + Uri.EscapeDataString(mapId);

    /// <summary>desk curation map image (read) — mirrors <c>Api/Maps/MapsEndpointSpecifications.MapsImagePath</c>; composed under the versioned API base.</summary>
    public static string MapsImageByMapId(string mapId) => "api/v1/surveillance/maps/" + Uri.EscapeDataString(mapId) + "/image";

    /// <summary>desk curation placements (list/place/move) — mirrors <c>Api/Maps/MapsEndpointSpecifications.PlacementsPath</c>; composed under the versioned API base.</summary>
    public const string Placements = "api/v1/surveillance/placements";

    /// <summary>desk curation placement (remove) — mirrors <c>Api/Maps/MapsEndpointSpecifications.PlacementsByEndpointId</c>; composed under the versioned API base.</summary>
    public static string PlacementsByEndpointId(string endpointId) => "api/v1/surveillance/placements/" + Uri.EscapeDataString(endpointId);

    /// <summary>desk analytics-rules registry (list rules in scope / define) — mirrors <c>Surveillance.Api/Analytics/AnalyticsEndpointSpecifications.AnalyticsRulesPath</c>.</summary>
    public const string AnalyticsRules = "api/v1/surveillance/analytics/rules";

    /// <summary>desk analytics-rules registry (rules bound to a specific camera) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsRulesByCameraPath</c>.</summary>
    public const string AnalyticsRulesByCamera = "api/v1/surveillance/analytics/rules/by-camera";

    /// <summary>desk analytics-rules registry (rules in a place subtree) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsRulesByPlacePath</c>.</summary>
    public const string AnalyticsRulesByPlace = "api/v1/surveillance/analytics/rules/by-place";

    /// <summary>desk analytics-rules registry (by rule id: get / update — endpoint-scoped or Any-camera from the body — / remove) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsRulesByRuleId</c>.</summary>
    public static string AnalyticsRulesByRuleId(string ruleId) => "api/v1/surveillance/analytics/rules/" + Uri.EscapeDataString(ruleId);

    /// <summary>desk analytics-rules registry (enable/disable a rule — the authored rule_enabled audit) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsRulesEnabledTemplate</c>.</summary>
    public static string AnalyticsRulesEnabledByRuleId(string ruleId) => "api/v1/surveillance/analytics/rules/" + Uri.EscapeDataString(ruleId) + "/enabled";

    /// <summary>desk analytics-rules registry (the rule-definition kinds registry seed) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsRuleKindsPath</c>.</summary>
    public const string AnalyticsRuleKinds = "api/v1/surveillance/analytics/rule-kinds";

    /// <summary>desk business-process registry (a camera's business rules) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsBusinessByCameraPath</c>.</summary>
    public const string AnalyticsBusiness = "api/v1/surveillance/analytics/business";

    /// <summary>desk business-process registry (the business rule-definition kinds registry seed) — mirrors <c>AnalyticsEndpointSpecifications.AnalyticsBusinessKindsPath</c>.</summary>
    public const string AnalyticsBusinessKinds = "api/v1/surveillance/analytics/business/kinds";

    /// <summary>desk zones registry (the zone-definition kinds registry seed) — mirrors <c>Surveillance.Api/Analytics/AnalyticsEndpointSpecifications.ZonesKindsPath</c>.</summary>
    public const string ZonesKinds = "api/v1/surveillance/zones/kinds";

    /// <summary>desk zones registry (an endpoint's zones: list / define) — mirrors <c>AnalyticsEndpointSpecifications.ZonesByEndpointTemplate</c>.</summary>
    public static string EndpointsZonesByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/zones";

    /// <summary>desk zones registry (by zone id: get / update / remove) — mirrors <c>AnalyticsEndpointSpecifications.ZoneByIdTemplate</c>.</summary>
    public static string ZonesByZoneId(string zoneId) => "api/v1/surveillance/zones/" + Uri.EscapeDataString(zoneId);

    /// <summary>desk zones registry (enable/disable a zone — the authored zone_enabled audit) — mirrors <c>AnalyticsEndpointSpecifications.ZoneEnabledTemplate</c>.</summary>
    public static string ZonesEnabledByZoneId(string zoneId) => "api/v1/surveillance/zones/" + Uri.EscapeDataString(zoneId) + "/enabled";

    /// <summary>
    /// desk task-management investigations seed (board list / open) — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationsPath</c>.
    /// </summary>
    public const string Investigations = "api/v1/surveillance/investigations";

    /// <summary>
    /// desk task-management assignee picker (the investigation owner composition seed) — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationOwnersPath</c>.
    /// </summary>
    public const string InvestigationsOwners = "api/v1/surveillance/investigations/owners";

    /// <summary>
    /// desk task-management investigation detail (get by id; edit) — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationsByInvestigationId</c>.
    /// </summary>
    public static string InvestigationsByInvestigationId(string investigationId)
        => "api/v1/surveillance/investigations/" + Uri.EscapeDataString(investigationId);

    /// <summary>
    /// desk task-management investigation status transition (combined checked command) — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationStatusTemplate</c>.
    /// </summary>
    public static string InvestigationsStatusByInvestigationId(string investigationId)
        => "api/v1/surveillance/investigations/" + Uri.EscapeDataString(investigationId) + "/status";

    /// <summary>
    /// desk task-management investigation items — link/list — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationItemsTemplate</c>.
    /// </summary>
    public static string InvestigationsItemsByInvestigationId(string investigationId)
        => "api/v1/surveillance/investigations/" + Uri.EscapeDataString(investigationId) + "/items";

    /// <summary>
    /// desk task-management investigation item unlink — mirrors
    /// <c>Api/Tasks/TasksEndpointSpecifications.InvestigationItemsByItemIdTemplate</c>.
    /// </summary>
    public static string InvestigationsItemsByInvestigationIdItemId(string investigationId, string itemId)
        => "api/v1/surveillance/investigations/" + Uri.EscapeDataString(investigationId) + "/items/"
           + Uri.EscapeDataString(itemId);

    /// <summary>desk health-and-integrity fleet health read.</summary>
    public const string Health = "api/v1/surveillance/health";

    /// <summary>desk health-and-integrity devices needing attention.</summary>
    public const string HealthAttention = "api/v1/surveillance/health/attention";

    /// <summary>desk health-and-integrity health threshold (read/save).</summary>
    public const string HealthThreshold = "api/v1/surveillance/health/threshold";

    /// <summary>desk health-and-integrity maintenance windows.</summary>
    public const string HealthMaintenanceWindows = "api/v1/surveillance/health/maintenance-windows";

    /// <summary>desk health-and-integrity maintenance records.</summary>
    public const string Maintenance = "api/v1/surveillance/maintenance";

    /// <summary>
    /// desk health-and-integrity per-device maintenance flag — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.CamerasMaintenanceTemplate</c>.
    /// </summary>
    public static string CamerasMaintenanceByEndpointId(string endpointId)
        => "api/v1/surveillance/cameras/" + Uri.EscapeDataString(endpointId) + "/maintenance";

    /// <summary>
    /// desk health-and-integrity maintenance-window end (no delete) — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.MaintenanceEndTemplate</c>.
    /// </summary>
    public static string MaintenanceEndByMaintenanceId(string maintenanceId)
        => "api/v1/surveillance/maintenance/" + Uri.EscapeDataString(maintenanceId) + "/end";

    /// <summary>desk health-and-integrity recorder nodes (read the live view) — mirrors <c>Api/Health/HealthEndpointSpecifications.RecorderNodesPath</c>; composed under the versioned API base.</summary>
    public const string RecorderNodes = "api/v1/surveillance/recorder/nodes";

    /// <summary>desk health-and-integrity recorder heartbeat (agent self-report / operator test-push; no delete) — mirrors <c>Api/Health/HealthEndpointSpecifications.RecorderNodesHeartbeatTemplate</c>.</summary>
    public static string RecorderNodesHeartbeatByNodeKey(string nodeKey) => "api/v1/surveillance/recorder/nodes/" + Uri.EscapeDataString(nodeKey) + "/heartbeat";

    /// <summary>desk health-and-integrity recorder retire (an authored state change; no delete) — mirrors <c>Api/Health/HealthEndpointSpecifications.RecorderNodesRetireTemplate</c>.</summary>
    public static string RecorderNodesRetireByNodeKey(string nodeKey) => "api/v1/surveillance/recorder/nodes/" + Uri.EscapeDataString(nodeKey) + "/retire";

    /// <summary>desk health-and-integrity recorder failover watch (explicit recorder→standby chains; reassigns nothing) — mirrors <c>Api/Health/HealthEndpointSpecifications.RecorderFailoverPath</c>; composed under the versioned API base.</summary>
    public const string RecorderFailover = "api/v1/surveillance/recorder/failover";

    /// <summary>desk storage coverage read.</summary>
    public const string StorageCoverage = "api/v1/surveillance/storage/coverage";

    /// <summary>desk storage policy (read/save).</summary>
    public const string StoragePolicy = "api/v1/surveillance/storage/policy";

    /// <summary>desk endpoint registry (list / register).</summary>
    public const string Endpoints = "api/v1/surveillance/endpoints";

    /// <summary>
    /// desk health-and-integrity endpoint retire (an authored state change; no delete) — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.EndpointsRetireTemplate</c>.
    /// </summary>
    public static string EndpointsRetireByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/retire";

    /// <summary>desk endpoint enrolments.</summary>
    public static string EndpointsEnrollmentsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/enrollments";

    /// <summary>desk health-and-integrity command poll (the agent) — mirrors <c>Api/Health/HealthEndpointSpecifications.AgentCommandsPath</c>; composed under the versioned API base.</summary>
    public const string AgentCommands = "api/v1/surveillance/agent/commands";

    /// <summary>desk health-and-integrity work-command signing-key lookup (the agent verifies + peer-shares this once, then verifies commands offline) — mirrors <c>Api/Health/HealthEndpointSpecifications.AgentCommandsKeyPath</c>; composed under the versioned API base.</summary>
    public const string AgentCommandsKey = "api/v1/surveillance/agent/commands/key";

    /// <summary>desk health-and-integrity command outcome (the agent) — mirrors <c>Api/Health/HealthEndpointSpecifications.AgentCommandsAckTemplate</c>; the outcome is the command's authored audit.</summary>
    public static string AgentCommandsAckByCommandId(string commandId) => "api/v1/surveillance/agent/commands/" + Uri.EscapeDataString(commandId) + "/ack";

    /// <summary>agent recordings (the agent).</summary>
    public const string AgentRecordings = "api/v1/surveillance/agent/recordings";

    /// <summary>agent recording report (the agent).</summary>
    public static string AgentRecordingsReportByRecordingId(string recordingId) => "api/v1/surveillance/agent/recordings/" + Uri.EscapeDataString(recordingId) + "/report";

    /// <summary>agent recording media (the agent).</summary>
    public static string AgentRecordingsMediaByRecordingId(string recordingId) => "api/v1/surveillance/agent/recordings/" + Uri.EscapeDataString(recordingId) + "/media";

    /// <summary>agent chunked-upload content append (the agent).</summary>
    public static string AgentUploadsChunksBySessionId(string sessionId) => "api/v1/surveillance/agent/uploads/" + Uri.EscapeDataString(sessionId) + "/chunks";

    /// <summary>agent chunked-upload finalise (the agent).</summary>
    public static string AgentUploadsCompleteBySessionId(string sessionId) => "api/v1/surveillance/agent/uploads/" + Uri.EscapeDataString(sessionId) + "/complete";

    /// <summary>agent firmware report for an endpoint (the agent).</summary>
    public static string AgentFirmwareReportByEndpointId(string endpointId) => "api/v1/surveillance/agent/firmware/" + Uri.EscapeDataString(endpointId) + "/report";

    /// <summary>agent sessions (the agent).</summary>
    public const string AgentSessions = "api/v1/surveillance/agent/sessions";

    /// <summary>agent session consent, by session kind (the agent).</summary>
    public static string AgentSessionsConsentByKindSessionId(string kind, string sessionId)
        => "api/v1/surveillance/agent/sessions/" + Uri.EscapeDataString(kind) + "/" + Uri.EscapeDataString(sessionId) + "/consent";

    /// <summary>agent session close, by session kind (the agent).</summary>
    public static string AgentSessionsCloseByKindSessionId(string kind, string sessionId)
        => "api/v1/surveillance/agent/sessions/" + Uri.EscapeDataString(kind) + "/" + Uri.EscapeDataString(sessionId) + "/close";

    /// <summary>desk camera hosts (list / register).</summary>
    public const string CameraHosts = "api/v1/surveillance/camera-hosts";

    /// <summary>desk camera host revoke.</summary>
    public static string CameraHostsRevokeByCameraHostId(string cameraHostId) => "api/v1/surveillance/camera-hosts/" + Uri.EscapeDataString(cameraHostId) + "/revoke";

    /// <summary>
    /// desk health-and-integrity direct command issue (platform-admin; the command's authored audit) — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.CameraCommandsTemplate</c>.
    /// </summary>
    public static string CamerasCommandsByEndpointId(string endpointId)
        => "api/v1/surveillance/cameras/" + Uri.EscapeDataString(endpointId) + "/commands";

    /// <summary>desk health-and-integrity command kinds seed.</summary>
    public const string CommandsKinds = "api/v1/surveillance/commands/kinds";

    /// <summary>desk camera presets (list / save).</summary>
    public static string CamerasPresetsByEndpointId(string endpointId)
        => "api/v1/surveillance/cameras/" + Uri.EscapeDataString(endpointId) + "/presets";

    /// <summary>desk camera preset by name.</summary>
    public static string CamerasPresetsByEndpointIdName(string endpointId, string name)
        => "api/v1/surveillance/cameras/" + Uri.EscapeDataString(endpointId) + "/presets/" + Uri.EscapeDataString(name);

    /// <summary>desk health-and-integrity reports seed — mirrors <c>Api/Health/HealthEndpointSpecifications.ReportsKindsPath</c>; composed under the versioned API base.</summary>
    public const string ReportsKinds = "api/v1/surveillance/reports/kinds";

    /// <summary>desk health-and-integrity privacy-mask effects seed — mirrors <c>Api/Health/HealthEndpointSpecifications.PrivacyMaskEffectsPath</c>; composed under the versioned API base.</summary>
    public const string PrivacyMaskEffects = "api/v1/surveillance/privacy/mask-effects";

    /// <summary>desk privacy masks of an endpoint (list / save).</summary>
    public static string PrivacyMasksByEndpointId(string endpointId)
        => "api/v1/surveillance/privacy/" + Uri.EscapeDataString(endpointId) + "/masks";

    /// <summary>desk privacy mask of an endpoint, by name.</summary>
    public static string PrivacyMasksByEndpointIdName(string endpointId, string name)
        => "api/v1/surveillance/privacy/" + Uri.EscapeDataString(endpointId) + "/masks/" + Uri.EscapeDataString(name);

    /// <summary>desk health-and-integrity share sessions (listing — the live-status table) — mirrors <c>Api/Health/HealthEndpointSpecifications.ShareSessionsPath</c>; composed under the versioned API base.</summary>
    public const string ShareSessions = "api/v1/surveillance/share/sessions";

    /// <summary>desk share links of an endpoint (list / create).</summary>
    public static string ShareLinksByEndpointId(string endpointId)
        => "api/v1/surveillance/share/" + Uri.EscapeDataString(endpointId) + "/links";

    /// <summary>desk share link of an endpoint, by link id.</summary>
    public static string ShareLinksByEndpointIdLinkId(string endpointId, string linkId)
        => "api/v1/surveillance/share/" + Uri.EscapeDataString(endpointId) + "/links/" + Uri.EscapeDataString(linkId);

    /// <summary>
    /// desk health-and-integrity viewer-session close-by-token — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.ViewingSessionsCloseByTokenPath</c> (record the Viewer's
    /// closing moment — the authored viewer_session_ended audit).
    /// </summary>
    public const string ViewingSessionsCloseByToken = "api/v1/surveillance/viewing-sessions/close-by-token";

    /// <summary>
    /// desk health-and-integrity viewer-session status-by-token — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.ViewingSessionsStatusByTokenPath</c> (the Viewer's live
    /// hub-side status probe: the current consent decision, and — when authorised — the session's analytics
    /// overlays).
    /// </summary>
    public const string ViewingSessionsStatusByToken = "api/v1/surveillance/viewing-sessions/status-by-token";

    /// <summary>
    /// desk health-and-integrity authorize-media (the stream gate the recorder appliance consults) — mirrors
    /// <c>Api/Health/HealthEndpointSpecifications.MediaAuthorizePath</c>.
    /// </summary>
    public const string MediaAuthorize = "api/v1/surveillance/media/authorize";

    /// <summary>desk health-and-integrity agent context (the agent) — mirrors <c>Api/Health/HealthEndpointSpecifications.AgentHeartbeatPath</c>; composed under the versioned API base.</summary>
    public const string AgentHeartbeat = "api/v1/surveillance/agent/heartbeat";

    /// <summary>desk health-and-integrity recorder heartbeat (the agent's direct attach — a recorder is not a device endpoint) — mirrors <c>Api/Health/HealthEndpointSpecifications.RecorderClaimPath</c>; composed under the versioned API base.</summary>
    public const string AgentClaim = "api/v1/surveillance/agent/claim";

    /// <summary>
    /// desk surveillance-agent-releases (the wide-catalogue platform-key registry: the agent-serviceable enum retired for LookupEntries, additive-only kyc_documents discipline) — mirrors <c>SurveillanceAgentReleasesApi.AgentReleasesKeyPath</c> (the lookup seed); the per-platform
    /// GET/POST are documented responses (the seed composes the three post-47 platforms — MacOs, Android, Ios — into the wide catalogue).
    /// Composed under the versioned API base.
    /// </summary>
    public const string AgentReleasesKey = "api/v1/surveillance/agent/releases/key";

    /// <summary>
    /// desk surveillance-agent-releases (release list + publish — POST upload's chunked-upload surface, the chosen platform in the body; seven platforms — four agent-serviceable, three distribution-only) — mirrors <c>SurveillanceAgentReleasesApi.AgentReleasesPath</c>.
    /// </summary>
    public const string AgentReleases = "api/v1/surveillance/agent-releases";

    /// <summary>
    /// desk surveillance-agent-releases (get entry; retire — the platform folder travels in the path, authorised against that platform's resource) — mirrors <c>SurveillanceAgentReleasesApi.AgentReleasesByPlatformTemplate</c>.
    /// </summary>
    public static string AgentReleasesByPlatform(string platform) => "api/v1/surveillance/agent/releases/" + Uri.EscapeDataString(platform);

    /// <summary>
    /// desk surveillance-agent-releases (the on-wire artifact read; anonymous, exact-version, digest-verified-as-served, revocation-aware; delivers the four agent-serviceable platforms) — mirrors
    /// <c>SurveillanceAgentReleasesApi.AgentReleasesArtifactTemplate</c>.
    /// </summary>
    public static string AgentReleasesArtifactByPlatform(string platform) => "api/v1/surveillance/agent/releases/" + Uri.EscapeDataString(platform) + "/artifact";

    /// <summary>desk health-and-integrity fleet kinds lookup seed — mirrors <c>Api/Health/HealthEndpointSpecifications.EndpointsKindsPath</c>; composed under the versioned API base.</summary>
    public const string EndpointsKinds = "api/v1/surveillance/endpoints/kinds";

    /// <summary>desk endpoint presence (read).</summary>
    public static string EndpointsPresenceByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/presence";

    /// <summary>desk endpoint presence location.</summary>
    public static string EndpointsPresenceLocationByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/presence/location";

    /// <summary>desk endpoint manual presence.</summary>
    public static string EndpointsPresenceManualByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/presence/manual";

    /// <summary>desk endpoint presence policy.</summary>
    public static string EndpointsPresencePolicyByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/presence/policy";

    /// <summary>desk health-and-integrity integration admin seeds — mirrors <c>Api/Health/HealthEndpointSpecifications.IntegrationsKindsPath</c>/<c>IntegrationsEventKindsPath</c>; composed under the versioned API base.</summary>
    public const string IntegrationsKinds = "api/v1/surveillance/integrations/kinds";

    /// <summary>desk health-and-integrity integration admin seeds — mirrors <c>Api/Health/HealthEndpointSpecifications.IntegrationsKindsPath</c>/<c>IntegrationsEventKindsPath</c>; composed under the versioned API base.</summary>
    public const string IntegrationsEventKinds = "api/v1/surveillance/integrations/event-kinds";

    /// <summary>desk health-and-integrity endpoint event log (append / list) — mirrors <c>Api/Health/HealthEndpointSpecifications.EndpointsEventsTemplate</c>.</summary>
    public static string EndpointsEventsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/events";

    /// <summary>desk health-and-integrity event workflow (each a checked command; the event row is the authored audit) — mirrors <c>Api/Health/HealthEndpointSpecifications.EventsAcknowledgeTemplate</c>.</summary>
    public static string EventsAcknowledgeByEventId(string eventId) => "api/v1/surveillance/events/" + Uri.EscapeDataString(eventId) + "/acknowledge";

    /// <summary>desk health-and-integrity event workflow (each a checked command; the event row is the authored audit) — mirrors <c>Api/Health/HealthEndpointSpecifications.EventsResolveTemplate</c>.</summary>
    public static string EventsResolveByEventId(string eventId) => "api/v1/surveillance/events/" + Uri.EscapeDataString(eventId) + "/resolve";

    /// <summary>desk surveillance-evidence (list / capture).</summary>
    public const string Evidence = "api/v1/surveillance/evidence";

    /// <summary>desk surveillance-evidence (relabel an evidence row) — mirrors <c>SurveillanceEvidenceApi.EvidenceLabelTemplate</c>; composed under the versioned API base.</summary>
    public static string EvidenceLabelByEvidenceId(string evidenceId) => "api/v1/surveillance/evidence/" + Uri.EscapeDataString(evidenceId) + "/label";

    /// <summary>desk surveillance-evidence (read through the evidence vault; the transfer rides a release request) — mirrors <c>SurveillanceEvidenceApi.EvidenceReleaseTemplate</c>.</summary>
    public static string EvidenceReleaseByEvidenceId(string evidenceId) => "api/v1/surveillance/evidence/" + Uri.EscapeDataString(evidenceId) + "/release";

    /// <summary>desk surveillance-evidence (the full ordered record) — the widened evidence DTO's custody collection read (one join, not N).</summary>
    public static string EvidenceCustodyByEvidenceId(string evidenceId) => "api/v1/surveillance/evidence/" + Uri.EscapeDataString(evidenceId) + "/custody";

    /// <summary>desk surveillance-evidence (the evidence media).</summary>
    public static string EvidenceMediaByEvidenceId(string evidenceId) => "api/v1/surveillance/evidence/" + Uri.EscapeDataString(evidenceId) + "/media";

    /// <summary>desk surveillance-incidents (list / open).</summary>
    public const string Incidents = "api/v1/surveillance/incidents";

    /// <summary>desk surveillance-incidents playbooks.</summary>
    public const string Playbooks = "api/v1/surveillance/playbooks";

    /// <summary>desk surveillance-incidents activity read across incidents.</summary>
    public const string IncidentActivities = "api/v1/surveillance/incident-activities";

    /// <summary>desk surveillance-incidents (the incident's evidence join) — mirrors <c>SurveillanceIncidentsApi.IncidentsEvidenceTemplate</c>.</summary>
    public static string IncidentsEvidenceByIncidentId(string incidentId)
        => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/evidence";

    /// <summary>desk surveillance-incidents (get / edit; the workflow rides its own checked commands) — mirrors <c>SurveillanceIncidentsApi.IncidentsByIncidentIdTemplate</c>.</summary>
    public static string IncidentsByIncidentId(string incidentId) => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId);

    /// <summary>desk surveillance-incidents (the authored triage transition; the event row is the audit) — mirrors <c>SurveillanceIncidentsApi.IncidentInvestigateTemplate</c>.</summary>
    public static string IncidentsInvestigateByIncidentId(string incidentId) => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/investigate";

    /// <summary>desk surveillance-incidents (the authored triage transition; requires the triage no-go to be empty; the event row is the audit) — mirrors <c>SurveillanceIncidentsApi.IncidentResolveTemplate</c>.</summary>
    public static string IncidentsResolveByIncidentId(string incidentId) => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/resolve";

    /// <summary>desk surveillance-incidents (activity timeline append / list) — mirrors <c>SurveillanceIncidentsApi.IncidentActivitiesTemplate</c>.</summary>
    public static string IncidentsActivitiesByIncidentId(string incidentId)
        => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/activities";

    /// <summary>
    /// desk surveillance-incidents (the incident's checklist items — list/add) — mirrors
    /// <c>SurveillanceIncidentsApi.IncidentChecklistTemplate</c>. The same template serves both verbs (GET
    /// lists the incident's items, POST adds one), so one route against two verbs.
    /// </summary>
    public static string IncidentsChecklistByIncidentId(string incidentId)
        => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/checklist";

    /// <summary>
    /// desk surveillance-incidents (one checklist item's state flip) — mirrors
    /// <c>SurveillanceIncidentsApi.IncidentChecklistByItemIdTemplate</c>: PATCH carries the not-done flip,
    /// POST the done flip — one route against two verbs.
    /// </summary>
    public static string IncidentsChecklistByIncidentIdItemId(string incidentId, string itemId)
        => "api/v1/surveillance/incidents/" + Uri.EscapeDataString(incidentId) + "/checklist/"
           + Uri.EscapeDataString(itemId);

    /// <summary>desk surveillance-labelpolicy (schedule catalog — wire/options/health/transitions) — mirrors <c>SurveillanceLabelPolicyApi.SchedulesOptionsPath</c>; composed under the versioned API base.</summary>
    public const string SchedulesOptions = "api/v1/surveillance/schedules/options";

    /// <summary>desk surveillance-labelpolicy (the schedule enable/disable transition; the schedule row is the audit) — mirrors <c>SurveillanceLabelPolicyApi.SchedulesEnabledTemplate</c>.</summary>
    public static string SchedulesEnabledByScheduleId(string scheduleId) => "api/v1/surveillance/schedules/" + Uri.EscapeDataString(scheduleId) + "/enabled";

    /// <summary>desk surveillance-labelpolicy (schedule get/edit/remove) — mirrors <c>SurveillanceLabelPolicyApi.SchedulesByScheduleIdTemplate</c>.</summary>
    public static string SchedulesByScheduleId(string scheduleId) => "api/v1/surveillance/schedules/" + Uri.EscapeDataString(scheduleId);

    /// <summary>desk surveillance-labelpolicy (retention policy read/save) — mirrors <c>SurveillanceLabelPolicyApi.PolicyRetentionPath</c>; composed under the versioned API base.</summary>
    public const string PolicyRetention = "api/v1/surveillance/policy/retention";

    /// <summary>desk surveillance-labelpolicy (the retention safety sweep + its statuses + recorder rows) — mirrors <c>SurveillanceLabelPolicyApi.PolicyRetentionSweepPath</c>; composed under the versioned API base.</summary>
    public const string PolicyRetentionSweep = "api/v1/surveillance/policy/retention/sweep";

    /// <summary>
    /// desk surveillance-labelpolicy (a camera's schedules — list/create) — mirrors
    /// <c>SurveillanceLabelPolicyApi.EndpointSchedulesTemplate</c>; tenancy guards map to a 400 SlpDto problem.
    /// </summary>
    public static string EndpointsSchedulesByEndpointId(string endpointId)
        => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/schedules";

    /// <summary>desk surveillance-legalholds (release + its checked-command audit) — mirrors <c>SurveillanceLegalHoldsApi.LegalHoldsReleaseTemplate</c>.</summary>
    public static string LegalHoldsReleaseByHoldId(string holdId) => "api/v1/surveillance/legal-holds/" + Uri.EscapeDataString(holdId) + "/release";

    /// <summary>desk surveillance-legalholds (holds placed against one evidence export, newest first) — the boundary-bounded export lineage read.</summary>
    public static string LegalHoldsExportsByHoldId(string holdId) => "api/v1/surveillance/legal-holds/" + Uri.EscapeDataString(holdId) + "/exports";

    /// <summary>desk surveillance-legalholds (describe / start a handoff; and the list) — mirrors <c>SurveillanceLegalHoldsApi.LegalHoldsPath</c>; composed under the versioned API base (both verbs at the one spec — GET lists, POST starts).</summary>
    public const string LegalHolds = "api/v1/surveillance/legal-holds";

    /// <summary>desk surveillance-legalholds (the transfer-ready gate) — mirrors <c>SurveillanceLegalHoldsApi.EvidenceExportsByExportIdTemplate</c>.</summary>
    public static string EvidenceExportsByExportId(string exportId) => "api/v1/surveillance/evidence-exports/" + Uri.EscapeDataString(exportId);

    /// <summary>desk surveillance-legalholds (hand off the export holds already cover) — mirrors <c>SurveillanceLegalHoldsApi.EvidenceExportsManifestTemplate</c>.</summary>
    public static string EvidenceExportsManifestByExportId(string exportId) => "api/v1/surveillance/evidence-exports/" + Uri.EscapeDataString(exportId) + "/manifest";

    /// <summary>desk alerts (list).</summary>
    public const string Alerts = "api/v1/surveillance/alerts";

    /// <summary>desk alerts work queue.</summary>
    public const string AlertsWorkQueue = "api/v1/surveillance/alerts/work-queue";

    /// <summary>desk alerts assignment user picker.</summary>
    public const string AlertsAssignmentUsers = "api/v1/surveillance/alerts/assignment-users";

    /// <summary>desk alert workflow.</summary>
    public static string AlertsWorkflowByAlertId(string alertId) => "api/v1/surveillance/alerts/" + Uri.EscapeDataString(alertId) + "/workflow";

    /// <summary>desk alert timeline.</summary>
    public static string AlertsTimelineByAlertId(string alertId) => "api/v1/surveillance/alerts/" + Uri.EscapeDataString(alertId) + "/timeline";

    /// <summary>desk alert transition.</summary>
    public static string AlertsTransitionByAlertId(string alertId) => "api/v1/surveillance/alerts/" + Uri.EscapeDataString(alertId) + "/transition";

    /// <summary>desk alert acknowledgement.</summary>
    public static string AlertsAcknowledgeByAlertId(string alertId) => "api/v1/surveillance/alerts/" + Uri.EscapeDataString(alertId) + "/acknowledge";

    /// <summary>desk alerts (&amp; playbooks) seed — mirrors <c>SurveillanceAlertsApi.AlertsRulesPath</c>; composed under the versioned API base.</summary>
    public const string AlertsRules = "api/v1/surveillance/alerts/rules";

    /// <summary>desk alerts (&amp; playbooks) seed — mirrors <c>SurveillanceAlertsApi.AlertsEventKindsPath</c>; composed under the versioned API base.</summary>
    public const string AlertsEventKinds = "api/v1/surveillance/alerts/event-kinds";

    /// <summary>desk alerts (&amp; playbooks) (the alert rule's enable/disable transition; no delete — the rule row is the audit) — mirrors <c>SurveillanceAlertsApi.AlertsRulesEnabledTemplate</c>.</summary>
    public static string AlertsRulesEnabledByRuleId(string ruleId) => "api/v1/surveillance/alerts/rules/" + Uri.EscapeDataString(ruleId) + "/enabled";

    /// <summary>desk alerts (&amp; playbooks) (a camera's alert rules — list/create) — mirrors <c>SurveillanceAlertsApi.EndpointAlertsTemplate</c>.</summary>
    public static string EndpointsAlertsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/alerts";

    /// <summary>desk notification-fanout (read/save the place's configuration) — mirrors <c>SurveillanceNotificationFanoutApi.NotificationRulesPath</c>; composed under the versioned API base.</summary>
    public const string NotificationRules = "api/v1/surveillance/notification-rules";

    /// <summary>desk notification-fanout (the read-only fan-out X-ray) — mirrors <c>SurveillanceNotificationFanoutApi.NotificationEventTypesPath</c>; composed under the versioned API base.</summary>
    public const string NotificationEventTypes = "api/v1/surveillance/notification-event-types";

    /// <summary>desk notification-fanout (list place deliveries, operator-only) — mirrors <c>SurveillanceNotificationFanoutApi.NotificationDeliveriesPath</c>; composed under the versioned API base.</summary>
    public const string NotificationDeliveries = "api/v1/surveillance/notification-deliveries";

    /// <summary>desk notification-delivery-lifecycle (ordering + list + empty-safe aggregates) — mirrors <c>SurveillanceNotificationDeliveryLifecycleApi.NotificationDeliveryPath</c>.</summary>
    public const string NotificationsDelivery = "api/v1/surveillance/notifications/delivery";

    /// <summary>desk notification-delivery-lifecycle (one delivery row).</summary>
    public static string NotificationsDeliveryById(string id) => "api/v1/surveillance/notifications/delivery/" + Uri.EscapeDataString(id);

    /// <summary>desk notification-delivery-lifecycle (the single-row operator retry — the creating principal only) — mirrors <c>SurveillanceNotificationDeliveryLifecycleApi.NotificationDeliveryRetryTemplate</c>.</summary>
    public static string NotificationsDeliveryRetryById(string id) => "api/v1/surveillance/notifications/delivery/" + Uri.EscapeDataString(id) + "/retry";

    /// <summary>desk notification-delivery-lifecycle (list/record a place's recent client diagnostics) — mirrors <c>SurveillanceNotificationDeliveryLifecycleApi.ClientDiagnosticsPath</c>.</summary>
    public const string DiagnosticsClientEvents = "api/v1/surveillance/diagnostics/client-events";

    /// <summary>desk platform-monitor (the read-only condition summaries) — mirrors <c>SurveillancePlatformMonitorApi.PlatformMonitorPath</c>.</summary>
    public const string PlatformMonitor = "api/v1/surveillance/platform-monitor";

    /// <summary>desk summary read.</summary>
    public const string Summary = "api/v1/surveillance/summary";

    /// <summary>desk options read.</summary>
    public const string Options = "api/v1/surveillance/options";

    /// <summary>desk readiness probe.</summary>
    public const string Readiness = "api/v1/surveillance/readiness";

    /// <summary>desk patrol (run the seeded operator command — the context menu's one row) — mirrors <c>SurveillancePatrolApi.WorkspaceMenuPath</c>.</summary>
    public const string WorkspaceMenu = "api/v1/surveillance/workspace/menu";

    /// <summary>desk patrol kinds seed.</summary>
    public const string PatrolKinds = "api/v1/surveillance/patrol/kinds";

    /// <summary>desk patrol (list/define the place's routes) — mirrors <c>SurveillancePatrolApi.PatrolRoutesPath</c>.</summary>
    public const string PatrolRoutes = "api/v1/surveillance/patrol/routes";

    /// <summary>desk patrol route (get / edit).</summary>
    public static string PatrolRoutesByRouteId(string routeId) => "api/v1/surveillance/patrol/routes/" + Uri.EscapeDataString(routeId);

    /// <summary>desk patrol route checkpoints (list / add).</summary>
    public static string PatrolRoutesCheckpointsByRouteId(string routeId) => "api/v1/surveillance/patrol/routes/" + Uri.EscapeDataString(routeId) + "/checkpoints";

    /// <summary>desk patrol route checkpoint, by checkpoint id.</summary>
    public static string PatrolRoutesCheckpointsByRouteIdCheckpointId(string routeId, string checkpointId)
        => "api/v1/surveillance/patrol/routes/" + Uri.EscapeDataString(routeId) + "/checkpoints/" + Uri.EscapeDataString(checkpointId);

    /// <summary>desk patrol (list/open the place's guard runs) — mirrors <c>SurveillancePatrolApi.PatrolRunsPath</c>.</summary>
    public const string PatrolRuns = "api/v1/surveillance/patrol/runs";

    /// <summary>desk patrol run observations.</summary>
    public static string PatrolRunsObservationsByRunId(string runId) => "api/v1/surveillance/patrol/runs/" + Uri.EscapeDataString(runId) + "/observations";

    /// <summary>desk patrol run completion.</summary>
    public static string PatrolRunsCompleteByRunId(string runId) => "api/v1/surveillance/patrol/runs/" + Uri.EscapeDataString(runId) + "/complete";

    /// <summary>desk patrol (the guard-user reference the run-open composition picks) — mirrors <c>SurveillancePatrolApi.PatrolGuardUsersPath</c>.</summary>
    public const string PatrolGuardUsers = "api/v1/surveillance/patrol/guard-users";

    /// <summary>desk patrol (the new-route location composition's reference-as-option source, max-100) — mirrors <c>SurveillancePatrolApi.PatrolLocationOptionsPath</c>.</summary>
    public const string PatrolLocationOptions = "api/v1/surveillance/patrol/location-options";

    /// <summary>desk recorder-liveview (grant-administration reference picker — the te-* user read) — mirrors <c>RecorderLiveViewApi.AccessGrantUsersPath</c>.</summary>
    public const string AccessGrantUsers = "api/v1/surveillance/access-grant-users";

    /// <summary>desk recorder-liveview (list a camera's grants / create one — Live or Playback; the operator may wire-probe a bearer by CreateGrant's optional secret) — mirrors <c>RecorderLiveViewApi.AccessGrantsPath</c>.</summary>
    public const string AccessGrants = "api/v1/surveillance/access-grants";

    /// <summary>desk recorder-liveview (an endpoint's access grants).</summary>
    public static string EndpointsAccessGrantsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/access-grants";

    /// <summary>desk recorder-liveview (revoke an access grant).</summary>
    public static string AccessGrantsRevokeByGrantId(string grantId) => "api/v1/surveillance/access-grants/" + Uri.EscapeDataString(grantId) + "/revoke";

    /// <summary>desk analytics (face search) — mirrors <c>Surveillance.Api/Analytics/AnalyticsEndpointSpecifications.IdentitiesPath</c>; composed under the versioned API base.</summary>
    public const string Identities = "api/v1/surveillance/identities";

    /// <summary>desk analytics (a place's facial recognition) — mirrors <c>AnalyticsEndpointSpecifications.IdentitiesByIdentityIdTemplate</c>.</summary>
    public static string IdentitiesByIdentityId(string identityId) => "api/v1/surveillance/identities/" + Uri.EscapeDataString(identityId);

    /// <summary>desk analytics detection types seed.</summary>
    public const string DetectionsTypes = "api/v1/surveillance/detections/types";

    /// <summary>desk analytics detections (list).</summary>
    public const string Detections = "api/v1/surveillance/detections";

    /// <summary>desk analytics detection search.</summary>
    public const string DetectionsSearch = "api/v1/surveillance/detections/search";

    /// <summary>desk analytics semantic index run.</summary>
    public const string SemanticIndexRun = "api/v1/surveillance/semantic/index/run";

    /// <summary>desk analytics predictive forecast.</summary>
    public const string PredictiveForecast = "api/v1/surveillance/predictive/forecast";

    /// <summary>desk analytics rule recommendations.</summary>
    public const string AnalyticsRuleRecommendations = "api/v1/surveillance/analytics/rule-recommendations";

    /// <summary>desk analytics rule recommendation apply.</summary>
    public static string AnalyticsRuleRecommendationsApplyByProposalId(string proposalId) => "api/v1/surveillance/analytics/rule-recommendations/" + Uri.EscapeDataString(proposalId) + "/apply";

    /// <summary>desk integrations (list a place's integrations — the platform-settings administration) — mirrors <c>SurveillanceIntegrationsApi.IntegrationsPath</c>.</summary>
    public const string Integrations = "api/v1/surveillance/integrations";

    /// <summary>desk integrations (patch an integration's config; delete it) — mirrors <c>SurveillanceIntegrationsApi.IntegrationsByIntegrationIdTemplate</c>.</summary>
    public static string IntegrationsByIntegrationId(string integrationId) => "api/v1/surveillance/integrations/" + Uri.EscapeDataString(integrationId);

    /// <summary>desk integrations (the disable→enable switch; no delete — the row is the continuity record) — mirrors <c>SurveillanceIntegrationsApi.IntegrationsEnabledTemplate</c>.</summary>
    public static string IntegrationsEnabledByIntegrationId(string integrationId) => "api/v1/surveillance/integrations/" + Uri.EscapeDataString(integrationId) + "/enabled";

    /// <summary>
    /// desk integrations (the platform-triggered professional-monitoring dispatch — the central station's
    /// ACCEPT/REJECT position stamp) — mirrors <c>SurveillanceIntegrationsApi.ProfessionalMonitoringEventsDispatchPath</c>.
    /// </summary>
    public static string IntegrationsProfessionalMonitoringEventsDispatchByEventId(string eventId) => "api/v1/surveillance/integrations/professional-monitoring/events/" + Uri.EscapeDataString(eventId) + "/dispatch";

    /// <summary>
    /// desk integrations (the platform-triggered emergency dispatch — the dispatch centre's accept/reject
    /// stamp) — mirrors <c>SurveillanceIntegrationsApi.EmergencyDispatchEventsDispatchPath</c>.
    /// </summary>
    public static string IntegrationsEmergencyDispatchEventsDispatchByEventId(string eventId) => "api/v1/surveillance/integrations/emergency-dispatch/events/" + Uri.EscapeDataString(eventId) + "/dispatch";

    /// <summary>desk search.</summary>
    public const string Search = "api/v1/surveillance/search";

    /// <summary>desk physical-access (cardholder registry: list / register) — mirrors <c>PhysicalAccessEndpointSpecifications.CardholdersPath</c>.</summary>
    public const string PhysicalAccessCardholders = "api/v1/surveillance/physical-access/cardholders";

    /// <summary>desk physical-access (credential registry: list / issue / presentation-lifecycle commands) — mirrors <c>PhysicalAccessEndpointSpecifications.CredentialsPath</c>.</summary>
    public const string PhysicalAccessCredentials = "api/v1/surveillance/physical-access/credentials";

    /// <summary>desk physical-access (the advertised credential/access-event catalogue seed) — mirrors <c>PhysicalAccessEndpointSpecifications.CataloguesSeedPath</c>.</summary>
    public const string PhysicalAccessCatalogues = "api/v1/surveillance/physical-access/catalogues";

    /// <summary>desk physical-access (visitor-pass registry: list / defer; platform commands: request/arrive/expire/revoke) — mirrors <c>PhysicalAccessEndpointSpecifications.VisitorPassesPath</c>.</summary>
    public const string PhysicalAccessVisitorPasses = "api/v1/surveillance/physical-access/visitor-passes";

    /// <summary>desk physical-access (access-point registry: list / register; intents) — mirrors <c>PhysicalAccessEndpointSpecifications.AccessPointsPath</c>.</summary>
    public const string PhysicalAccessAccessPoints = "api/v1/surveillance/physical-access/access-points";

    /// <summary>desk physical-access (reader registry: list / register; intents) — mirrors <c>PhysicalAccessEndpointSpecifications.ReadersPath</c>.</summary>
    public const string PhysicalAccessReaders = "api/v1/surveillance/physical-access/readers";

    /// <summary>desk physical-access (controller registry: list / register; intents) — mirrors <c>PhysicalAccessEndpointSpecifications.ControllersPath</c>.</summary>
    public const string PhysicalAccessControllers = "api/v1/surveillance/physical-access/controllers";

    /// <summary>desk physical-access (anti-passback policy registry: list / define; intents) — mirrors <c>PhysicalAccessEndpointSpecifications.AntiPassbackPoliciesPath</c>.</summary>
    public const string PhysicalAccessAntiPassbackPolicies = "api/v1/surveillance/physical-access/anti-passback-policies";

    /// <summary>desk physical-access (authored access-event rows; restrict access-to-event correlation reads) — mirrors <c>PhysicalAccessEndpointSpecifications.AccessEventsPath</c>.</summary>
    public const string PhysicalAccessAccessEvents = "api/v1/surveillance/physical-access/access-events";

    /// <summary>desk physical-access (access-to-event correlation read-models) — mirrors <c>PhysicalAccessEndpointSpecifications.AccessAttemptsPath</c>.</summary>
    public const string PhysicalAccessAccessAttempts = "api/v1/surveillance/physical-access/access-attempts";

    /// <summary>desk physical-access (visitor-pass by-token redemption) — mirrors <c>PhysicalAccessEndpointSpecifications.VisitorPassesRedeemPath</c>.</summary>
    public const string PhysicalAccessVisitorPassesRedeem = "api/v1/surveillance/physical-access/visitor-passes/redeem";

    /// <summary>desk physical-access (visitor-pass completion).</summary>
    public static string PhysicalAccessVisitorPassesCompleteByVisitorPassId(string visitorPassId)
        => "api/v1/surveillance/physical-access/visitor-passes/" + Uri.EscapeDataString(visitorPassId) + "/complete";

    /// <summary>desk alarms-and-mustering (alarm panel registry: list / register) — mirrors <c>AlarmsAndMusteringEndpointSpecifications.AlarmPanelsPath</c>.</summary>
    public const string AlarmsAndMusteringAlarmPanels = "api/v1/surveillance/alarms-and-mustering/alarm-panels";

    /// <summary>desk alarms-and-mustering (alarm zone registry: list / register) — mirrors <c>AlarmsAndMusteringEndpointSpecifications.AlarmZonesPath</c>.</summary>
    public const string AlarmsAndMusteringAlarmZones = "api/v1/surveillance/alarms-and-mustering/alarm-zones";

    /// <summary>desk alarms-and-mustering (authored alarm-event rows: list / append genre-validated) — mirrors <c>AlarmsAndMusteringEndpointSpecifications.AlarmEventsPath</c>.</summary>
    public const string AlarmsAndMusteringAlarmEvents = "api/v1/surveillance/alarms-and-mustering/alarm-events";

    /// <summary>desk alarms-and-mustering (muster-session registry: list / open) — mirrors <c>AlarmsAndMusteringEndpointSpecifications.MusterSessionsPath</c>.</summary>
    public const string AlarmsAndMusteringMusterSessions = "api/v1/surveillance/alarms-and-mustering/muster-sessions";

    /// <summary>
    /// desk alarms-and-mustering alarm acknowledgement — mirrors
    /// <c>AlarmsAndMusteringEndpointSpecifications.AlarmEventsAcknowledgeTemplate</c>.
    /// </summary>
    public static string AlarmsAndMusteringAlarmEventsAcknowledgeByAlarmEventId(string alarmEventId)
        => "api/v1/surveillance/alarms-and-mustering/alarm-events/" + Uri.EscapeDataString(alarmEventId) + "/acknowledge";

    /// <summary>
    /// desk alarms-and-mustering muster-session roster-entry record (list / record) — mirrors
    /// <c>AlarmsAndMusteringEndpointSpecifications.MusterSessionsEntriesTemplate</c>.
    /// </summary>
    public static string AlarmsAndMusteringMusterSessionsEntriesByMusterSessionId(string musterSessionId)
        => "api/v1/surveillance/alarms-and-mustering/muster-sessions/" + Uri.EscapeDataString(musterSessionId) + "/entries";

    /// <summary>
    /// desk alarms-and-mustering muster-session lifecycle close (idempotent) — mirrors
    /// <c>AlarmsAndMusteringEndpointSpecifications.MusterSessionsCompleteTemplate</c>.
    /// </summary>
    public static string AlarmsAndMusteringMusterSessionsCompleteByMusterSessionId(string musterSessionId)
        => "api/v1/surveillance/alarms-and-mustering/muster-sessions/" + Uri.EscapeDataString(musterSessionId) + "/complete";

    /// <summary>
    /// desk alarms-and-mustering muster-session detail (get one, with its embedded roster) — mirrors
    /// <c>AlarmsAndMusteringEndpointSpecifications.MusterSessionsByMusterSessionIdTemplate</c>.
    /// </summary>
    public static string AlarmsAndMusteringMusterSessionsByMusterSessionId(string musterSessionId)
        => "api/v1/surveillance/alarms-and-mustering/muster-sessions/" + Uri.EscapeDataString(musterSessionId);

    /// <summary>desk bootstrap (the tenant roster; Administer-gated server-side) — mirrors <c>SurveillanceUsersApi.UsersPath</c>; composed under the versioned API base.</summary>
    public const string Users = "api/v1/surveillance/users";

    /// <summary>desk user administration (a user's state).</summary>
    public static string UsersStateByUserId(string userId) => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/state";

    /// <summary>desk user administration (a user's roles).</summary>
    public static string UsersRolesByUserId(string userId) => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/roles";

    /// <summary>desk user administration (a user's invitation).</summary>
    public static string UsersInvitationByUserId(string userId) => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/invitation";

    /// <summary>desk user administration (a user's sessions).</summary>
    public static string UsersSessionsByUserId(string userId) => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/sessions";

    /// <summary>desk user administration (revoke a session).</summary>
    public static string SessionsRevokeBySessionId(string sessionId) => "api/v1/surveillance/sessions/" + Uri.EscapeDataString(sessionId) + "/revoke";

    /// <summary>desk user administration (a user's devices).</summary>
    public static string UsersDevicesByUserId(string userId) => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/devices";

    /// <summary>desk user administration (revoke a user's device).</summary>
    public static string UsersDevicesRevokeByUserIdDeviceId(string userId, string deviceId)
        => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/devices/" + Uri.EscapeDataString(deviceId) + "/revoke";

    /// <summary>desk user administration (quarantine a user's device).</summary>
    public static string UsersDevicesQuarantineByUserIdDeviceId(string userId, string deviceId)
        => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/devices/" + Uri.EscapeDataString(deviceId) + "/quarantine";

    /// <summary>desk user administration (restore a user's device).</summary>
    public static string UsersDevicesRestoreByUserIdDeviceId(string userId, string deviceId)
        => "api/v1/surveillance/users/" + Uri.EscapeDataString(userId) + "/devices/" + Uri.EscapeDataString(deviceId) + "/restore";

    /// <summary>desk (public tenant recovery; anonymous by design) — mirrors <c>SurveillanceUsersApi.PasswordSetupPath</c>; composed under the versioned API base.</summary>
    public const string PasswordSetup = "api/v1/surveillance/password-setup";

    /// <summary>the user-administration role registry (creatable roles) — mirrors <c>SurveillanceUsersApi.RolesPath</c>.</summary>
    public const string Roles = "api/v1/surveillance/roles";

    /// <summary>the user-administration role (by role id).</summary>
    public static string RolesByRoleId(string roleId) => "api/v1/surveillance/roles/" + Uri.EscapeDataString(roleId);

    /// <summary>desk bootstrap (the code-embedded permission catalogue) — mirrors <c>SurveillanceUsersApi.PermissionCatalogPath</c>; composed under the versioned API base.</summary>
    public const string PermissionCatalogue = "api/v1/surveillance/permission-catalogue";

    /// <summary>desk bootstrap (the acting principal's profile + permission grants) — mirrors <c>SurveillanceUsersApi.MePath</c>; composed under the versioned API base.</summary>
    public const string Me = "api/v1/surveillance/me";

    /// <summary>desk bootstrap (ends the operator session; its LogoutBehavior also clears the host's Identity cookie) — mirrors <c>SurveillanceUsersApi.SignOutPath</c>; composed under the versioned API base.</summary>
    public const string SignOut = "api/v1/surveillance/sign-out";

    /// <summary>desk own-account session history read — mirrors <c>SurveillanceUsersApi.MeSessionsPath</c>; composed under the versioned API base.</summary>
    public const string MeSessions = "api/v1/surveillance/me/sessions";

    /// <summary>desk own-account sign-out of one session.</summary>
    public static string MeSessionsRevokeBySessionId(string sessionId) => "api/v1/surveillance/me/sessions/" + Uri.EscapeDataString(sessionId) + "/revoke";

    /// <summary>desk own-account mass sign-out of OTHER sessions — mirrors <c>SurveillanceUsersApi.MeSessionsRevokeOthersPath</c>; composed under the versioned API base.</summary>
    public const string MeSessionsRevokeOthers = "api/v1/surveillance/me/sessions/revoke-others";

    /// <summary>desk own-account device list read — mirrors <c>SurveillanceUsersApi.MeDevicesPath</c>; composed under the versioned API base.</summary>
    public const string MeDevices = "api/v1/surveillance/me/devices";

    /// <summary>desk own-account device revoke.</summary>
    public static string MeDevicesRevokeByDeviceId(string deviceId) => "api/v1/surveillance/me/devices/" + Uri.EscapeDataString(deviceId) + "/revoke";

    /// <summary>desk account self-service password change — mirrors <c>SurveillanceUsersApi.MePasswordPath</c>; composed under the versioned API base (Shared mirrors the PasswordChange* pins written by the acting session — a side effect, never a test fixture).</summary>
    public const string MePassword = "api/v1/surveillance/me/password";

    /// <summary>desk own-account totp status probe — mirrors <c>SurveillanceUsersApi.MeSecondFactorPath</c>; composed under the versioned API base.</summary>
    public const string MeSecondFactor = "api/v1/surveillance/me/second-factor";

    /// <summary>desk own-account totp enrolment begin — mirrors <c>SurveillanceUsersApi.MeSecondFactorBeginPath</c>; composed under the versioned API base.</summary>
    public const string MeSecondFactorBegin = "api/v1/surveillance/me/second-factor/begin";

    /// <summary>desk own-account totp enrolment complete — mirrors <c>SurveillanceUsersApi.MeSecondFactorCompletePath</c>; composed under the versioned API base.</summary>
    public const string MeSecondFactorComplete = "api/v1/surveillance/me/second-factor/complete";

    /// <summary>desk own-account totp revocation (current OTP required) — mirrors <c>SurveillanceUsersApi.MeSecondFactorRevokePath</c>; composed under the versioned API base.</summary>
    public const string MeSecondFactorRevoke = "api/v1/surveillance/me/second-factor/revoke";

    /// <summary>desk own-account recovery-code regeneration (current OTP required; new codes returned once) — mirrors <c>SurveillanceUsersApi.MeSecondFactorRecoveryCodesPath</c>; composed under the versioned API base.</summary>
    public const string MeSecondFactorRecoveryCodes = "api/v1/surveillance/me/second-factor/recovery-codes";

    /// <summary>
    /// desk own-account administer-account security read (administer:revoke-devices-out OR
    /// administer:recover-password-out OR administer:turn-out-authenticator headers) — mirrors
    /// <c>SurveillanceUsersApi.WorkspaceUserSecurityPath</c>.
    /// </summary>
    public static string WorkspaceUsersSecurityByUserId(string userId)
        => "api/v1/surveillance/workspace/users/" + Uri.EscapeDataString(userId) + "/security";

    /// <summary>desk own-account step-up probe/verify — mirrors <c>SurveillanceUsersApi.MeSecurityPath</c>; composed under the versioned API base.</summary>
    public const string MeSecurity = "api/v1/surveillance/me/security";

    /// <summary>desk own-account OTP administration (email grant/revoke after current-OTP step-up) — mirrors <c>SurveillanceUsersApi.MeSecurityOtpPath</c>; composed under the versioned API base.</summary>
    public const string MeSecurityOtp = "api/v1/surveillance/me/security/otp";

    /// <summary>desk (unauthenticated V1 tenant recovery) — mirrors <c>SurveillanceUsersApi.ForgotPasswordPath</c>; composed under the versioned API base.</summary>
    public const string ForgotPassword = "api/v1/surveillance/forgot-password";

    /// <summary>admin-host custodian workspace tree — mirrors <c>SurveillanceUsersApi.WorkspaceTreePath</c>; composed under the versioned API base (Shared mirrors the WorkspaceTreePathValue/WorkspaceTreeChangeSizePath pins the test supplies — a side effect, never a fixture).</summary>
    public const string WorkspaceTree = "api/v1/surveillance/workspace/tree";

    /// <summary>operator own fuller-name + picture (form-data multipart) — mirrors <c>SurveillanceUsersApi.MeProfilePath</c>; composed under the versioned API base.</summary>
    public const string MeProfile = "api/v1/surveillance/me/profile";

    /// <summary>desk own-account KYC application read — mirrors <c>SurveillanceKycApi.MeKycPath</c>; composed under the versioned API base.</summary>
    public const string MeKyc = "api/v1/surveillance/me/kyc";

    /// <summary>desk own-account KYC draft autosave — mirrors <c>SurveillanceKycApi.MeKycDraftPath</c>; composed under the versioned API base.</summary>
    public const string MeKycDraft = "api/v1/surveillance/me/kyc/draft";

    /// <summary>desk own-account KYC submission (edit the same document + Submitted event) — mirrors <c>SurveillanceKycApi.MeKycSubmitPath</c>; composed under the versioned API base.</summary>
    public const string MeKycSubmit = "api/v1/surveillance/me/kyc/submit";

    /// <summary>desk own-account KYC submission withdrawal (returns to draft) — mirrors <c>SurveillanceKycApi.MeKycWithdrawPath</c>; composed under the versioned API base.</summary>
    public const string MeKycWithdraw = "api/v1/surveillance/me/kyc/withdraw";

    /// <summary>desk own-account KYC document attach (numbered, idempotent metadata + chunked content) — mirrors <c>SurveillanceKycApi.MeKycDocumentsPath</c>; composed under the versioned API base.</summary>
    public const string MeKycDocuments = "api/v1/surveillance/me/kyc/documents";

    /// <summary>
    /// desk own-account KYC document metadata-and-vaulted-content download (the own-download exception, registered bypass-eligible
    /// against the live grant/pin/role via KycDocumentDownloadGateMiddleware) — mirrors
    /// <c>SurveillanceKycApi.MeKycDocumentsContentTemplate</c>.
    /// </summary>
    public static string MeKycDocumentsContentByDocumentId(string documentId)
        => "api/v1/surveillance/me/kyc/documents/" + Uri.EscapeDataString(documentId) + "/content";

    /// <summary>desk verifier KYC review read (one operator's own + the operator's case roster + governed per-field verifications + documents + proposals) — mirrors <c>SurveillanceKycApi.KycQueuePath</c>; composed under the versioned API base.</summary>
    public const string KycQueue = "api/v1/surveillance/kyc/queue";

    /// <summary>desk verifier KYC review read (one operator's own + the operator's case roster + governed per-field verifications + documents + proposals) — mirrors <c>SurveillanceKycApi.KycByUserIdTemplate</c>.</summary>
    public static string KycByUserId(string userId) => "api/v1/surveillance/kyc/" + Uri.EscapeDataString(userId);

    /// <summary>desk verifier KYC per-field decision (baseline — a change the operator themselves proposed returns the checked 409 SrvkDto problem) — mirrors <c>SurveillanceKycApi.KycFieldsDecisionTemplate</c>.</summary>
    public static string KycFieldsDecisionByUserIdSectionField(string userId, string section, string @field)
        => "api/v1/surveillance/kyc/" + Uri.EscapeDataString(userId) + "/fields/" + Uri.EscapeDataString(section) + "/" + Uri.EscapeDataString(@field) + "/decision";

    /// <summary>desk verifier KYC per-field reopen (baseline) — mirrors <c>SurveillanceKycApi.KycFieldsReopenTemplate</c>.</summary>
    public static string KycFieldsReopenByUserIdSectionField(string userId, string section, string @field)
        => "api/v1/surveillance/kyc/" + Uri.EscapeDataString(userId) + "/fields/" + Uri.EscapeDataString(section) + "/" + Uri.EscapeDataString(@field) + "/reopen";

    /// <summary>desk verifier KYC document content read (metadata-and-vaulted-content audit, baseline) — mirrors <c>SurveillanceKycApi.KycDocumentsContentTemplate</c>.</summary>
    public static string KycDocumentsContentByUserIdDocumentId(string userId, string documentId)
        => "api/v1/surveillance/kyc/" + Uri.EscapeDataString(userId) + "/documents/" + Uri.EscapeDataString(documentId) + "/content";

    /// <summary>desk chunked-upload administration (session policy, MB-denominated) — mirrors <c>SurveillanceUploadsApi.UploadsOptionsPath</c>.</summary>
    public const string UploadsOptions = "api/v1/surveillance/uploads/options";

    /// <summary>desk chunked-upload session create + list — mirrors <c>SurveillanceUploadsApi.UploadsPath</c>.</summary>
    public const string Uploads = "api/v1/surveillance/uploads";

    /// <summary>desk chunked-upload quarantine release.</summary>
    public const string UploadsQuarantineRelease = "api/v1/surveillance/uploads/quarantine/release";

    /// <summary>desk chunked-upload session detail/progress (get) + discard (delete) — mirrors <c>SurveillanceUploadsApi.UploadsSessionIdTemplate</c>.</summary>
    public static string UploadsBySessionId(string sessionId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(sessionId);

    /// <summary>desk chunked-upload content append (raw octet-stream body, offset query parameter) — mirrors <c>SurveillanceUploadsApi.UploadsChunksTemplate</c>.</summary>
    public static string UploadsChunksBySessionId(string sessionId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(sessionId) + "/chunks";

    /// <summary>desk chunked-upload finalise (final SHA-256 compared, admitted into the place-bound store) — mirrors <c>SurveillanceUploadsApi.UploadsCompleteTemplate</c>.</summary>
    public static string UploadsCompleteBySessionId(string sessionId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(sessionId) + "/complete";

    /// <summary>desk chunked-upload operator cancel (idempotent on terminal states, no content vaulted) — mirrors <c>SurveillanceUploadsApi.UploadsCancelTemplate</c>.</summary>
    public static string UploadsCancelBySessionId(string sessionId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(sessionId) + "/cancel";

    // ── CUSTODY DETACH (attachment link custody handoff — operator-only, session-less 'd' grants; one outcome shape drinking from the operator permission's existing post-phase projection) — mirrors
    //    SurveillanceUploadsApi.UploadsLinksTemplate.

    /// <summary>
    /// desk attachment link custody administration — GET lists the attachment's active AND detached
    /// links together (the detached row carries its authored custodian and detach instant) — mirrors
    /// <c>SurveillanceUploadsApi.UploadsLinksTemplate</c>.
    /// </summary>
    public static string UploadsLinksByAttachmentId(string attachmentId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(attachmentId) + "/links";

    /// <summary>
    /// desk attachment link custody detach — idempotent against the supersede write trigger; deleting
    /// the owning row releases the attached-object hold atomically, so the object is Tombstoneable on that
    /// call's reload — mirrors <c>SurveillanceUploadsApi.UploadsLinksDetachTemplate</c>.
    /// </summary>
    public static string UploadsLinksDetachByAttachmentIdLinkId(string attachmentId, string linkId) => "api/v1/surveillance/uploads/" + Uri.EscapeDataString(attachmentId) + "/links/" + Uri.EscapeDataString(linkId) + "/detach";

    /// <summary>desk NAS sources (list / add).</summary>
    public const string NasSources = "api/v1/surveillance/nas/sources";

    /// <summary>desk NAS source connection test.</summary>
    public const string NasSourcesTest = "api/v1/surveillance/nas/sources/test";

    /// <summary>desk NAS status.</summary>
    public const string NasStatus = "api/v1/surveillance/nas/status";

    /// <summary>desk NAS recordings (list).</summary>
    public const string NasRecordings = "api/v1/surveillance/nas/recordings";

    /// <summary>desk NAS media session.</summary>
    public const string NasMediaSession = "api/v1/surveillance/nas/media-session";

    /// <summary>desk NAS source (get / edit / remove).</summary>
    public static string NasSourcesBySourceId(string sourceId) => "api/v1/surveillance/nas/sources/" + Uri.EscapeDataString(sourceId);

    /// <summary>desk NAS source enable/disable.</summary>
    public static string NasSourcesEnabledBySourceId(string sourceId) => "api/v1/surveillance/nas/sources/" + Uri.EscapeDataString(sourceId) + "/enabled";

    /// <summary>desk NAS source scan.</summary>
    public static string NasSourcesScanBySourceId(string sourceId) => "api/v1/surveillance/nas/sources/" + Uri.EscapeDataString(sourceId) + "/scan";

    /// <summary>desk NAS recording (get).</summary>
    public static string NasRecordingsByRecordingId(string recordingId) => "api/v1/surveillance/nas/recordings/" + Uri.EscapeDataString(recordingId);

    /// <summary>desk NAS recording prepare.</summary>
    public static string NasRecordingsPrepareByRecordingId(string recordingId) => "api/v1/surveillance/nas/recordings/" + Uri.EscapeDataString(recordingId) + "/prepare";

    /// <summary>desk NAS recording stream.</summary>
    public static string NasRecordingsStreamByRecordingId(string recordingId) => "api/v1/surveillance/nas/recordings/" + Uri.EscapeDataString(recordingId) + "/stream";

    /// <summary>desk NAS recording download.</summary>
    public static string NasRecordingsDownloadByRecordingId(string recordingId) => "api/v1/surveillance/nas/recordings/" + Uri.EscapeDataString(recordingId) + "/download";

    /// <summary>desk NAS recording thumbnail.</summary>
    public static string NasRecordingsThumbnailByRecordingId(string recordingId) => "api/v1/surveillance/nas/recordings/" + Uri.EscapeDataString(recordingId) + "/thumbnail";

    /// <summary>desk tenancy (tenants: list / create).</summary>
    public const string Tenants = "api/v1/surveillance/tenants";

    /// <summary>desk tenancy (tenant creation options).</summary>
    public const string TenantCreateOptions = "api/v1/surveillance/tenant/create-options";

    /// <summary>desk tenancy (the public tenant read).</summary>
    public const string PublicTenant = "api/v1/surveillance/public/tenant";

    /// <summary>desk tenancy (the current tenant).</summary>
    public const string Tenant = "api/v1/surveillance/tenant";

    /// <summary>desk tenancy (the current tenant's branding).</summary>
    public const string TenantBranding = "api/v1/surveillance/tenant/branding";

    /// <summary>desk tenancy (the current tenant's catalogue).</summary>
    public const string TenantCatalogue = "api/v1/surveillance/tenant/catalogue";

    /// <summary>internal tenancy TLS.</summary>
    public const string InternalTenancyTls = "api/v1/surveillance/internal/tenancy/tls";

    /// <summary>desk tenancy (the current tenant's plan).</summary>
    public const string TenantPlan = "api/v1/surveillance/tenant/plan";

    /// <summary>desk tenancy (a tenant's users).</summary>
    public static string TenantsUsersByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/users";

    /// <summary>desk tenancy (a tenant's entitlements).</summary>
    public static string TenantsEntitlementsByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/entitlements";

    /// <summary>desk tenancy (a tenant).</summary>
    public static string TenantsByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId);

    /// <summary>desk tenancy (suspend a tenant).</summary>
    public static string TenantsSuspendByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/suspend";

    /// <summary>desk tenancy (resume a tenant).</summary>
    public static string TenantsResumeByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/resume";

    /// <summary>desk tenancy (the current tenant's legal text, by kind).</summary>
    public static string TenantLegalByKind(string kind) => "api/v1/surveillance/tenant/legal/" + Uri.EscapeDataString(kind);

    /// <summary>desk tenancy (a tenant's tenant settings).</summary>
    public static string TenantsTenantByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/tenant";

    /// <summary>desk tenancy (a tenant's branding).</summary>
    public static string TenantsBrandingByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/branding";

    /// <summary>desk tenancy (a tenant's legal text, by kind).</summary>
    public static string TenantsLegalByTenantIdKind(string tenantId, string kind)
        => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/legal/" + Uri.EscapeDataString(kind);

    /// <summary>desk tenancy (a tenant's domains).</summary>
    public static string TenantsDomainsByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/domains";

    /// <summary>desk tenancy (verify a tenant's domain).</summary>
    public static string TenantsDomainsVerifyByTenantIdDomainId(string tenantId, string domainId)
        => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/domains/" + Uri.EscapeDataString(domainId) + "/verify";

    /// <summary>desk tenancy (make a tenant's domain primary).</summary>
    public static string TenantsDomainsPrimaryByTenantIdDomainId(string tenantId, string domainId)
        => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/domains/" + Uri.EscapeDataString(domainId) + "/primary";

    /// <summary>desk tenancy (a tenant's domain).</summary>
    public static string TenantsDomainsByTenantIdDomainId(string tenantId, string domainId)
        => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/domains/" + Uri.EscapeDataString(domainId);

    /// <summary>desk tenancy (a tenant's entitlement).</summary>
    public static string TenantsEntitlementsByTenantIdEntitlementId(string tenantId, string entitlementId)
        => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/entitlements/" + Uri.EscapeDataString(entitlementId);

    /// <summary>desk tenancy (a tenant's provisioning).</summary>
    public static string TenantsProvisioningByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/provisioning";

    /// <summary>desk tenancy (resume a tenant's provisioning).</summary>
    public static string TenantsProvisioningResumeByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/provisioning/resume";

    /// <summary>desk tenancy (export a tenant).</summary>
    public static string TenantsExportByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/export";

    /// <summary>desk tenancy (request a tenant's deletion).</summary>
    public static string TenantsDeleteByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/delete";

    /// <summary>desk tenancy (confirm a tenant's deletion).</summary>
    public static string TenantsDeleteConfirmByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/delete/confirm";

    /// <summary>desk tenancy (cancel a tenant's deletion).</summary>
    public static string TenantsDeleteCancelByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/delete/cancel";

    /// <summary>desk tenancy (purge a deleted tenant).</summary>
    public static string TenantsDeletePurgeByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/delete/purge";

    /// <summary>desk tenancy (a tenant's deletion status).</summary>
    public static string TenantsDeletionByTenantId(string tenantId) => "api/v1/surveillance/tenants/" + Uri.EscapeDataString(tenantId) + "/deletion";

    /// <summary>desk catalogue options.</summary>
    public const string CatalogueOptions = "api/v1/surveillance/catalogue/options";

    /// <summary>desk catalogue features.</summary>
    public const string CatalogueFeatures = "api/v1/surveillance/catalogue/features";

    /// <summary>desk catalogue items (list / create).</summary>
    public const string CatalogueItems = "api/v1/surveillance/catalogue/items";

    /// <summary>desk catalogue plans.</summary>
    public const string CataloguePlans = "api/v1/surveillance/catalogue/plans";

    /// <summary>desk catalogue orders.</summary>
    public const string CatalogueOrders = "api/v1/surveillance/catalogue/orders";

    /// <summary>desk catalogue item (by key).</summary>
    public static string CatalogueItemsByKey(string key) => "api/v1/surveillance/catalogue/items/" + Uri.EscapeDataString(key);

    /// <summary>desk catalogue item retire.</summary>
    public static string CatalogueItemsRetireByKey(string key) => "api/v1/surveillance/catalogue/items/" + Uri.EscapeDataString(key) + "/retire";

    /// <summary>desk catalogue item restore.</summary>
    public static string CatalogueItemsRestoreByKey(string key) => "api/v1/surveillance/catalogue/items/" + Uri.EscapeDataString(key) + "/restore";

    /// <summary>desk catalogue item prices.</summary>
    public static string CatalogueItemsPricesByKey(string key) => "api/v1/surveillance/catalogue/items/" + Uri.EscapeDataString(key) + "/prices";

    /// <summary>desk reports (list / define).</summary>
    public const string Reports = "api/v1/surveillance/reports";

    /// <summary>desk report runs.</summary>
    public const string ReportRuns = "api/v1/surveillance/report-runs";

    /// <summary>desk reports for a place.</summary>
    public static string ReportsPlaceByLocationNodeId(string locationNodeId) => "api/v1/surveillance/reports/place/" + Uri.EscapeDataString(locationNodeId);

    /// <summary>desk report (get / edit / remove).</summary>
    public static string ReportsByReportId(string reportId) => "api/v1/surveillance/reports/" + Uri.EscapeDataString(reportId);

    /// <summary>desk report enable/disable.</summary>
    public static string ReportsEnabledByReportId(string reportId) => "api/v1/surveillance/reports/" + Uri.EscapeDataString(reportId) + "/enabled";

    /// <summary>desk release requests (list / create).</summary>
    public const string ReleaseRequests = "api/v1/surveillance/release-requests";

    /// <summary>desk release request (get).</summary>
    public static string ReleaseRequestsByRequestId(string requestId) => "api/v1/surveillance/release-requests/" + Uri.EscapeDataString(requestId);

    /// <summary>desk release request approval.</summary>
    public static string ReleaseRequestsApproveByRequestId(string requestId) => "api/v1/surveillance/release-requests/" + Uri.EscapeDataString(requestId) + "/approve";

    /// <summary>desk release request denial.</summary>
    public static string ReleaseRequestsDenyByRequestId(string requestId) => "api/v1/surveillance/release-requests/" + Uri.EscapeDataString(requestId) + "/deny";

    /// <summary>desk viewer layouts (list / create).</summary>
    public const string ViewerLayouts = "api/v1/surveillance/viewer-layouts";

    /// <summary>desk viewer layout kinds seed.</summary>
    public const string ViewerLayoutsKinds = "api/v1/surveillance/viewer-layouts/kinds";

    /// <summary>desk viewer layout tiles.</summary>
    public static string ViewerLayoutsTilesByLayoutId(string layoutId) => "api/v1/surveillance/viewer-layouts/" + Uri.EscapeDataString(layoutId) + "/tiles";

    /// <summary>desk viewer layout (get / edit / remove).</summary>
    public static string ViewerLayoutsByLayoutId(string layoutId) => "api/v1/surveillance/viewer-layouts/" + Uri.EscapeDataString(layoutId);

    /// <summary>desk viewer layout tile (by tile id).</summary>
    public static string ViewerLayoutsTilesByLayoutIdTileId(string layoutId, string tileId)
        => "api/v1/surveillance/viewer-layouts/" + Uri.EscapeDataString(layoutId) + "/tiles/" + Uri.EscapeDataString(tileId);

    /// <summary>desk video wall displays.</summary>
    public const string WallDisplays = "api/v1/surveillance/wall/displays";

    /// <summary>desk video wall display groups.</summary>
    public const string WallDisplayGroups = "api/v1/surveillance/wall/display-groups";

    /// <summary>desk video wall takeovers.</summary>
    public const string WallTakeovers = "api/v1/surveillance/wall/takeovers";

    /// <summary>desk video wall snapshot.</summary>
    public const string WallSnapshot = "api/v1/surveillance/wall/snapshot";

    /// <summary>desk video wall display (by display id).</summary>
    public static string WallDisplaysByDisplayId(string displayId) => "api/v1/surveillance/wall/displays/" + Uri.EscapeDataString(displayId);

    /// <summary>desk video wall display group (by group id).</summary>
    public static string WallDisplayGroupsByGroupId(string groupId) => "api/v1/surveillance/wall/display-groups/" + Uri.EscapeDataString(groupId);

    /// <summary>desk video wall display group members.</summary>
    public static string WallDisplayGroupsMembersByGroupId(string groupId) => "api/v1/surveillance/wall/display-groups/" + Uri.EscapeDataString(groupId) + "/members";

    /// <summary>desk video wall display assignment.</summary>
    public static string WallDisplaysAssignmentByDisplayId(string displayId) => "api/v1/surveillance/wall/displays/" + Uri.EscapeDataString(displayId) + "/assignment";

    /// <summary>desk video wall takeover release.</summary>
    public static string WallTakeoversReleaseByTakeoverId(string takeoverId) => "api/v1/surveillance/wall/takeovers/" + Uri.EscapeDataString(takeoverId) + "/release";

    /// <summary>desk surveillance-recordings (start a recording).</summary>
    public const string RecordingsStart = "api/v1/surveillance/recordings/start";

    /// <summary>desk place-membership-authorisation (list stream segments + start new) — mirrors <c>SurveillanceRecordingsApi.RecordingsStartTemplate</c>.</summary>
    public static string RecordingsByEndpointId(string endpointId) => "api/v1/surveillance/recordings/" + Uri.EscapeDataString(endpointId);

    /// <summary>desk surveillance-clips (fetch one stream segment, range-capable) — mirrors <c>SurveillanceRecordingsApi.RecordingsMediaTemplate</c>.</summary>
    public static string RecordingsMediaByRecordingId(string recordingId) => "api/v1/surveillance/recordings/" + Uri.EscapeDataString(recordingId) + "/media";

    /// <summary>desk surveillance-recordings (close an open segment) — mirrors <c>SurveillanceRecordingsApi.RecordingsStopTemplate</c>.</summary>
    public static string RecordingsStopByRecordingId(string recordingId) => "api/v1/surveillance/recordings/" + Uri.EscapeDataString(recordingId) + "/stop";

    /// <summary>desk surveillance-recordings (finalize a segment the platform must not delete) — mirrors <c>SurveillanceRecordingsApi.RecordingsFinaliseTemplate</c>.</summary>
    public static string RecordingsFinaliseByRecordingId(string recordingId) => "api/v1/surveillance/recordings/" + Uri.EscapeDataString(recordingId) + "/finalise";

    /// <summary>desk surveillance-recordings (release a finalized segment back to retention) — mirrors <c>SurveillanceRecordingsApi.RecordingsReleaseTemplate</c>.</summary>
    public static string RecordingsReleaseByRecordingId(string recordingId) => "api/v1/surveillance/recordings/" + Uri.EscapeDataString(recordingId) + "/release";

    /// <summary>desk surveillance-bookmarks (list / add).</summary>
    public const string Bookmarks = "api/v1/surveillance/bookmarks";

    /// <summary>desk surveillance-bookmarks (remove) — mirrors <c>SurveillanceBookmarksApi.BookmarksByBookmarkIdTemplate</c>.</summary>
    public static string BookmarksByBookmarkId(string bookmarkId) => "api/v1/surveillance/bookmarks/" + Uri.EscapeDataString(bookmarkId);

    /// <summary>user notifications — list/mark read — mirrors <c>SurveillanceNotificationsApi.NotificationsPath</c>; composed under the versioned API base.</summary>
    public const string Notifications = "api/v1/notifications";

    /// <summary>user notifications — unread count — mirrors <c>SurveillanceNotificationsApi.UnreadCountPath</c>; composed under the versioned API base.</summary>
    public const string NotificationsUnreadCount = "api/v1/notifications/unread-count";

    /// <summary>user notifications — mark all read — mirrors <c>SurveillanceNotificationsApi.MarkAllReadPath</c>; composed under the versioned API base.</summary>
    public const string NotificationsRead = "api/v1/notifications/read";

    /// <summary>user notifications — send push — mirrors <c>SurveillanceNotificationsApi.PushPath</c>; composed under the versioned API base.</summary>
    public const string NotificationsPush = "api/v1/notifications/push";

    /// <summary>user notifications — VAPID public key — mirrors <c>SurveillanceNotificationsApi.VapidKeyPath</c>; composed under the versioned API base.</summary>
    public const string NotificationsPushKey = "api/v1/notifications/push/key";

    /// <summary>user notifications — channel preferences — mirrors <c>SurveillanceNotificationsApi.PreferencesPath</c>; composed under the versioned API base.</summary>
    public const string NotificationsPreferences = "api/v1/notifications/preferences";

    /// <summary>desk surveillance-notifications (mark one read) — mirrors <c>SurveillanceNotificationsApi.NotificationsByIdTemplate</c>.</summary>
    public static string NotificationsReadByNotificationId(string notificationId) => "api/v1/notifications/" + Uri.EscapeDataString(notificationId) + "/read";

    /// <summary>desk surveillance-notifications (remove a push subscription) — mirrors <c>SurveillanceNotificationsApi.PushByIdTemplate</c>.</summary>
    public static string NotificationsPushBySubscriptionId(string subscriptionId) => "api/v1/notifications/push/" + Uri.EscapeDataString(subscriptionId);

    /// <summary>desk surveillance-scheduler (the Scheduler registry: list / define; none-mode autonomy guard) — mirrors <c>SurveillanceSchedulerApi.SchedulerJobsPath</c>; composed under the versioned API base.</summary>
    public const string SchedulerJobs = "api/v1/surveillance/scheduler/jobs";

    /// <summary>desk surveillance-scheduler (the run ledger: list place-wide newest-first, optional job/state filters) — mirrors <c>SurveillanceSchedulerApi.SchedulerRunsPath</c>; composed under the versioned API base.</summary>
    public const string SchedulerRuns = "api/v1/surveillance/scheduler/runs";

    /// <summary>desk surveillance-scheduler (the registry's kind seed: the definition-kinds id→name catalogue — the autonomy →kinds cross-reference included) — mirrors <c>SurveillanceSchedulerApi.SchedulerCatalogPath</c>; composed under the versioned API base.</summary>
    public const string SchedulerCatalogue = "api/v1/surveillance/scheduler/catalogue";

    /// <summary>desk surveillance-scheduler (the operator-trigger preview — validity + registry parameters, no run, no audit row) — mirrors <c>SurveillanceSchedulerApi.SchedulerPreviewPath</c>.</summary>
    public const string SchedulerPreview = "api/v1/surveillance/scheduler/preview";

    /// <summary>desk surveillance-scheduler (the health dashboard: last-24h counts plus overdue/stuck lists) — mirrors <c>SurveillanceSchedulerApi.SchedulerHealthPath</c>; composed under the versioned API base.</summary>
    public const string SchedulerHealth = "api/v1/surveillance/scheduler/health";

    /// <summary>desk surveillance-scheduler (one job: get / edit).</summary>
    public static string SchedulerJobsByJobId(string jobId) => "api/v1/surveillance/scheduler/jobs/" + Uri.EscapeDataString(jobId);

    /// <summary>
    /// desk surveillance-scheduler (the one authored scheduler transition — pause, resume, disable) — mirrors
    /// <c>SurveillanceSchedulerApi.SchedulerJobsTransitionsTemplate</c>; field-checked fail-closed
    /// against the authored transition registry.
    /// </summary>
    public static string SchedulerJobsTransitionsByJobId(string jobId) => "api/v1/surveillance/scheduler/jobs/" + Uri.EscapeDataString(jobId) + "/transitions";

    /// <summary>desk surveillance-scheduler (the enabled-only manual trigger — enqueues one run, no immediate evaluation) — mirrors <c>SurveillanceSchedulerApi.SchedulerJobsRunTemplate</c>.</summary>
    public static string SchedulerJobsRunByJobId(string jobId) => "api/v1/surveillance/scheduler/jobs/" + Uri.EscapeDataString(jobId) + "/run";

    /// <summary>desk surveillance-scheduler (the m-of-n resolution surface: grant / withhold an executing run's approval) — mirrors <c>SurveillanceSchedulerApi.SchedulerJobsApprovalTemplate</c>.</summary>
    public static string SchedulerJobsApprovalByJobId(string jobId) => "api/v1/surveillance/scheduler/jobs/" + Uri.EscapeDataString(jobId) + "/approval";

    /// <summary>desk surveillance-scheduler (get one run / the cancel command: requested → cancelled while still queued) — mirrors <c>SurveillanceSchedulerApi.SchedulerRunsByRunIdTemplate</c>.</summary>
    public static string SchedulerRunsByRunId(string runId) => "api/v1/surveillance/scheduler/runs/" + Uri.EscapeDataString(runId);

    /// <summary>desk surveillance-scheduler (the cancellation REQUEST: a running run records intent; only the executor settles) — mirrors <c>SurveillanceSchedulerApi.SchedulerRunsCancelTemplate</c>.</summary>
    public static string SchedulerRunsCancelByRunId(string runId) => "api/v1/surveillance/scheduler/runs/" + Uri.EscapeDataString(runId) + "/cancel";

    /// <summary>desk surveillance-scheduler (the one-step retry of a failed or dead-lettered run; the carried cancellation discipline scope governs candidate-generation triggered runs) — mirrors <c>SurveillanceSchedulerApi.SchedulerRunsRetryTemplate</c>.</summary>
    public static string SchedulerRunsRetryByRunId(string runId) => "api/v1/surveillance/scheduler/runs/" + Uri.EscapeDataString(runId) + "/retry";

    /// <summary>desk assistant (viewing session — begin/close/consent; narration governs presence; consent rides the assistant-scoped 'd' grants with purpose camera-viewing) — mirrors <c>SurveillanceViewingSessionsApi.ViewingSessionsTemplate</c>.</summary>
    public static string EndpointsViewingSessionsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/viewing-sessions";

    /// <summary>desk assistant (viewing session — close by id (the operator's explicit end)) — mirrors <c>SurveillanceViewingSessionsApi.ViewingSessionsCloseBySessionIdTemplate</c>.</summary>
    public static string ViewingSessionsCloseBySessionId(string sessionId) => "api/v1/surveillance/viewing-sessions/" + Uri.EscapeDataString(sessionId) + "/close";

    /// <summary>
    /// desk assistant (viewing session — open the viewer (subject-resolved and
    /// starter-attributed create)) — mirrors
    /// <c>SurveillanceViewingSessionsApi.ViewingSessionsConsentBySessionIdTemplate</c>; records
    /// session-scoped operator consent as a purpose-camera-viewing grant bound to the authenticated
    /// viewer, grantee derived from the repository-resolved session row so no wire value names a second
    /// party.
    /// </summary>
    public static string ViewingSessionsConsentBySessionId(string sessionId) => "api/v1/surveillance/viewing-sessions/" + Uri.EscapeDataString(sessionId) + "/consent";

    /// <summary>desk surveillance-talk (the two-way-audio twin: talk-session shape, viewing grant semantics, talk narration — mirrors <c>SurveillanceTalkSessionsApi.TalkSessionsTemplate</c>).</summary>
    public static string EndpointsTalkSessionsByEndpointId(string endpointId) => "api/v1/surveillance/endpoints/" + Uri.EscapeDataString(endpointId) + "/talk-sessions";

    /// <summary>mirrors <c>SurveillanceTalkSessionsApi.TalkSessionsCloseBySessionIdTemplate</c>.</summary>
    public static string TalkSessionsCloseBySessionId(string sessionId) => "api/v1/surveillance/talk-sessions/" + Uri.EscapeDataString(sessionId) + "/close";

    /// <summary>
    /// mirrors <c>SurveillanceTalkSessionsApi.TalkSessionsConsentBySessionIdTemplate</c> — the grant's
    /// purpose is purpose-two-way-audio, the recording-attestation presence probe reads the session row.
    /// </summary>
    public static string TalkSessionsConsentBySessionId(string sessionId) => "api/v1/surveillance/talk-sessions/" + Uri.EscapeDataString(sessionId) + "/consent";

    /// <summary>desk assistant (conversation create + library list) — mirrors <c>SurveillanceAssistantApi.AssistantConversationsPath</c>.</summary>
    public const string AssistantConversations = "api/v1/surveillance/assistant/conversations";

    /// <summary>desk assistant (conversation read: the library title + the full stored turn sequence) — mirrors <c>SurveillanceAssistantApi.AssistantConversationsByConversationIdTemplate</c>.</summary>
    public static string AssistantConversationsByConversationId(string conversationId) => "api/v1/surveillance/assistant/conversations/" + Uri.EscapeDataString(conversationId);

    /// <summary>desk assistant (the sole mutating route: gate → facts JSON → adapter → verdict → tool run) — mirrors <c>SurveillanceAssistantApi.AssistantConversationsMessagesTemplate</c>.</summary>
    public static string AssistantConversationsMessagesByConversationId(string conversationId) => "api/v1/surveillance/assistant/conversations/" + Uri.EscapeDataString(conversationId) + "/messages";

    /// <summary>desk assistant (operator confirmation of a held step-up run — the confirmed_by acknowledgement audit row) — mirrors <c>SurveillanceAssistantApi.AssistantToolRunsConfirmTemplate</c>.</summary>
    public static string AssistantToolRunsConfirmByToolRunId(string toolRunId) => "api/v1/surveillance/assistant/tool-runs/" + Uri.EscapeDataString(toolRunId) + "/confirm";

    /// <summary>desk assistant (refusal of a held step-up run) — mirrors <c>SurveillanceAssistantApi.AssistantToolRunsRefuseTemplate</c>.</summary>
    public static string AssistantToolRunsRefuseByToolRunId(string toolRunId) => "api/v1/surveillance/assistant/tool-runs/" + Uri.EscapeDataString(toolRunId) + "/refuse";

    /// <summary>desk surveillance-billing (the caller's own virtual-money balance + typed-entry ledger read) — mirrors <c>SurveillanceBillingApi.BillingCreditsPath</c>.</summary>
    public const string BillingCredits = "api/v1/surveillance/billing/credits";

    /// <summary>desk surveillance-billing (the caller's own ledger narrative — versioned statement DTO, entry-kind filtered) — mirrors <c>SurveillanceBillingApi.BillingCreditsStatementPath</c>.</summary>
    public const string BillingCreditsStatement = "api/v1/surveillance/billing/credits/statement";

    /// <summary>desk surveillance-billing (the caller's entitlements read) — mirrors <c>SurveillanceBillingApi.BillingCreditsEntitlementsPath</c>.</summary>
    public const string BillingCreditsEntitlements = "api/v1/surveillance/billing/credits/entitlements";

    /// <summary>desk surveillance-billing (purchasable-items list) — mirrors <c>SurveillanceBillingApi.BillingCreditsItemsPath</c>.</summary>
    public const string BillingCreditsItems = "api/v1/surveillance/billing/credits/items";

    /// <summary>desk surveillance-billing (the user-initiated virtual purchase path — no real money; admin credits are separate) — mirrors <c>SurveillanceBillingApi.BillingCreditsPurchasesPath</c>.</summary>
    public const string BillingCreditsPurchases = "api/v1/surveillance/billing/credits/purchases";

    /// <summary>desk surveillance-billing (the admin whole-ledger reconciliation read) — mirrors <c>SurveillanceBillingApi.BillingAdminReportsTrialBalancePath</c>.</summary>
    public const string BillingAdminReportsTrialBalance = "api/v1/surveillance/billing/admin/reports/trial-balance";

    /// <summary>desk surveillance-billing (the admin whole-ledger verification read) — mirrors <c>SurveillanceBillingApi.BillingAdminIntegrityPath</c>.</summary>
    public const string BillingAdminIntegrity = "api/v1/surveillance/billing/admin/integrity";

    /// <summary>desk surveillance-billing (the admin cross-tenant item listing — include_system + kind narrow, returns the is_system marker) — mirrors <c>SurveillanceBillingApi.BillingAdminItemsPath</c>.</summary>
    public const string BillingAdminItems = "api/v1/surveillance/billing/admin/items";

    /// <summary>desk surveillance-billing (checkout-ready publishables for the operator's own principal — the purchase catalogue read) — mirrors <c>SurveillanceBillingApi.BillingPackagesPath</c>.</summary>
    public const string BillingPackages = "api/v1/surveillance/billing/packages";

    /// <summary>desk surveillance-billing (the caller's own orders — newest-first list + the money-aware one-order read DTO) — mirrors <c>SurveillanceBillingApi.BillingOrdersPath</c>.</summary>
    public const string BillingOrders = "api/v1/surveillance/billing/orders";

    /// <summary>desk surveillance-billing (create a credit package, or list this tenant's own) — mirrors <c>SurveillanceBillingApi.BillingAdminPackagesPath</c>.</summary>
    public const string BillingAdminPackages = "api/v1/surveillance/billing/admin/packages";

    /// <summary>desk surveillance-billing (a security-scoped accounts read) — mirrors <c>SurveillanceBillingApi.BillingAdminAccountsPath</c>.</summary>
    public const string BillingAdminAccounts = "api/v1/surveillance/billing/admin/accounts";

    /// <summary>desk surveillance-billing (the admin order-queue read) — mirrors <c>SurveillanceBillingApi.BillingAdminOrdersPath</c>.</summary>
    public const string BillingAdminOrders = "api/v1/surveillance/billing/admin/orders";

    /// <summary>desk surveillance-billing (the admin repairs log — each entry echoes the order outcome that triggered it, newest-first) — mirrors <c>SurveillanceBillingApi.BillingAdminRepairsPath</c>.</summary>
    public const string BillingAdminRepairs = "api/v1/surveillance/billing/admin/repairs";

    /// <summary>desk surveillance-billing (the admin refunds log — each entry echoes the refund outcome, carrying the payment failure verbatim, newest-first) — mirrors <c>SurveillanceBillingApi.BillingAdminRefundsPath</c>.</summary>
    public const string BillingAdminRefunds = "api/v1/surveillance/billing/admin/refunds";

    /// <summary>
    /// mirrors <c>SurveillanceBillingApi.BillingRefundsPath</c> — the caller's own refund-initiation
    /// slot, declared session-less so an admin delegation on
    /// any path shape stays withheld (session-bindings-general).
    /// </summary>
    public const string BillingRefunds = "api/v1/surveillance/billing/refunds";

    /// <summary>desk surveillance-billing (the caller's own refund log — the origin order's fielded predicates under one order.view grant) — mirrors <c>SurveillanceBillingApi.BillingAdminRefundOrdersPath</c>.</summary>
    public const string BillingAdminRefundOrders = "api/v1/surveillance/billing/admin/refund-orders";

    /// <summary>desk surveillance-billing (the admin refund-ground administration — anchored tolerant-filter read + guarded user-authored Draft create; the Pair-D closed-world entry) — mirrors <c>SurveillanceBillingApi.BillingAdminRefundGroundsPath</c>.</summary>
    public const string BillingAdminRefundGrounds = "api/v1/surveillance/billing/admin/refund-grounds";

    /// <summary>desk surveillance-billing (the caller's own documents read) — mirrors <c>SurveillanceBillingApi.BillingDocumentsPath</c>.</summary>
    public const string BillingDocuments = "api/v1/surveillance/billing/documents";

    /// <summary>desk surveillance-billing (the admin reconciliation-run read: header echo + per-namespace comparison rows, newest-first) — mirrors <c>SurveillanceBillingApi.BillingAdminReconciliationRunsPath</c>.</summary>
    public const string BillingAdminReconciliationRuns = "api/v1/surveillance/billing/admin/reconciliation/runs";

    /// <summary>desk surveillance-billing (the admin whole-ledger money-conformance read: the operator-only ledger flows comparison, a rubix-owned account bucketing → Frontend-Defined mapping → rubix ledger flows income-statement-flow figure comparison per bucket, and a date-range-walk transfer-class enumeration over the clock's period-cutover → observed-state) — mirrors <c>SurveillanceBillingApi.BillingAdminReportsMoneyPath</c>.</summary>
    public const string BillingAdminReportsMoney = "api/v1/surveillance/billing/admin/reports/money";

    /// <summary>desk surveillance-billing (offer + active subscription terms — platform truth, nil outside an open window; publisher-admin-only creation via subscription_offers — offer refund-grace + per-tx refund terms; active vs latest-queued cleared terms; closed window → period-end cancel) — mirrors <c>SurveillanceBillingApi.BillingSubscriptionsTermsPath</c>.</summary>
    public const string BillingSubscriptionsTerms = "api/v1/surveillance/billing/subscriptions/terms";

    /// <summary>desk surveillance-billing (the caller's subscriptions read) — mirrors <c>SurveillanceBillingApi.BillingSubscriptionsPath</c>.</summary>
    public const string BillingSubscriptions = "api/v1/surveillance/billing/subscriptions";

    /// <summary>desk surveillance-billing (sandbox checkouts).</summary>
    public const string BillingSandboxCheckouts = "api/v1/surveillance/billing/sandbox/checkouts";

    /// <summary>desk surveillance-billing (sandbox refunds).</summary>
    public const string BillingSandboxRefunds = "api/v1/surveillance/billing/sandbox/refunds";

    /// <summary>desk surveillance-billing (sandbox settlements).</summary>
    public const string BillingSandboxSettlements = "api/v1/surveillance/billing/sandbox/settlements";

    /// <summary>desk surveillance-billing (the admin document render — print-ready sibling; title overrides Invoice only) — mirrors <c>SurveillanceBillingApi.BillingAdminDocumentsByDocumentIdTemplate</c>.</summary>
    public static string BillingAdminDocumentsByDocumentId(string documentId) => "api/v1/surveillance/billing/admin/documents/" + Uri.EscapeDataString(documentId);

    /// <summary>desk surveillance-billing (the admin print-ready render of one document) — mirrors <c>SurveillanceBillingApi.BillingAdminDocumentsPrintTemplate</c>.</summary>
    public static string BillingAdminDocumentsPrintByDocumentId(string documentId) => "api/v1/surveillance/billing/admin/documents/" + Uri.EscapeDataString(documentId) + "/print";

    /// <summary>desk surveillance-billing (the document render — {document_id} renders the snapshot; the body is the sibling's title override) — mirrors <c>SurveillanceBillingApi.BillingDocumentsByDocumentIdTemplate</c>.</summary>
    public static string BillingDocumentsByDocumentId(string documentId) => "api/v1/surveillance/billing/documents/" + Uri.EscapeDataString(documentId);

    /// <summary>desk surveillance-billing (the print-ready render of one document — defaults "Receipt"; {document_id} renders the snapshot) — mirrors <c>SurveillanceBillingApi.BillingDocumentsPrintTemplate</c>.</summary>
    public static string BillingDocumentsPrintByDocumentId(string documentId) => "api/v1/surveillance/billing/documents/" + Uri.EscapeDataString(documentId) + "/print";

    /// <summary>desk surveillance-billing (POSTed raw body, the provider's signature header verifies it) — mirrors <c>SurveillanceBillingApi.BillingWebhooksByProviderKeyTemplate</c>.</summary>
    public static string BillingWebhooksByProviderKey(string providerKey) => "api/v1/surveillance/billing/webhooks/" + Uri.EscapeDataString(providerKey);

    /// <summary>desk surveillance-billing (the admin adjust action — signed amount; negative = debit; the grounded ledger is append-only so the only change is a new paired entry) — mirrors <c>SurveillanceBillingApi.BillingAdminCreditsAdjustTemplate</c>.</summary>
    public static string BillingAdminCreditsAdjustByUserId(string userId) => "api/v1/surveillance/billing/admin/credits/" + Uri.EscapeDataString(userId) + "/adjust";

    /// <summary>desk surveillance-billing (the admin reverse action — reverses one paired entry with the mirrored movement) — mirrors <c>SurveillanceBillingApi.BillingAdminCreditsReverseTemplate</c>.</summary>
    public static string BillingAdminCreditsReverseByEntryId(string entryId) => "api/v1/surveillance/billing/admin/credits/" + Uri.EscapeDataString(entryId) + "/reverse";

    /// <summary>desk surveillance-billing (the admin balance read for one user) — mirrors <c>SurveillanceBillingApi.BillingAdminCreditsTemplate</c>.</summary>
    public static string BillingAdminCreditsByUserId(string userId) => "api/v1/surveillance/billing/admin/credits/" + Uri.EscapeDataString(userId);

    /// <summary>desk surveillance-billing (the admin statement for one user — lifetime totals + the ledger page: newest-first, kind narrow) — mirrors <c>SurveillanceBillingApi.BillingAdminCreditsStatementTemplate</c>.</summary>
    public static string BillingAdminCreditsStatementByUserId(string userId) => "api/v1/surveillance/billing/admin/credits/" + Uri.EscapeDataString(userId) + "/statement";

    /// <summary>desk surveillance-billing (one order's detail — caller-scoped; also the refund lookup arm) — mirrors <c>SurveillanceBillingApi.BillingOrdersByOrderIdTemplate</c>.</summary>
    public static string BillingOrdersByOrderId(string orderId) => "api/v1/surveillance/billing/orders/" + Uri.EscapeDataString(orderId);

    /// <summary>desk surveillance-billing (the quote→pay snapshot chain's break point — a still-Quoted order Voids unpaid; a non-lapsed subscription charge Quote advances to Voided unpaid under the owner's own grant) — mirrors <c>SurveillanceBillingApi.BillingOrdersCancelTemplate</c>.</summary>
    public static string BillingOrdersCancelByOrderId(string orderId) => "api/v1/surveillance/billing/orders/" + Uri.EscapeDataString(orderId) + "/cancel";

    /// <summary>desk surveillance-billing (the admin verification verb — platform_verification on an Unverified Active account; tenant-owned provider credentials haven't seen this) — mirrors <c>SurveillanceBillingApi.BillingAdminAccountsVerifyTemplate</c>.</summary>
    public static string BillingAdminAccountsVerifyByAccountKey(string accountKey) => "api/v1/surveillance/billing/admin/accounts/" + Uri.EscapeDataString(accountKey) + "/verify";

    /// <summary>desk surveillance-billing (the admin detail read for one order) — mirrors <c>SurveillanceBillingApi.BillingAdminOrdersByOrderIdTemplate</c>.</summary>
    public static string BillingAdminOrdersByOrderId(string orderId) => "api/v1/surveillance/billing/admin/orders/" + Uri.EscapeDataString(orderId);

    /// <summary>desk surveillance-billing (the admin resume outcome verb — re-runs the fulfillment arm) — mirrors <c>SurveillanceBillingApi.BillingAdminOrdersRepairTemplate</c>.</summary>
    public static string BillingAdminOrdersRepairByOrderId(string orderId) => "api/v1/surveillance/billing/admin/orders/" + Uri.EscapeDataString(orderId) + "/repair";

    /// <summary>desk surveillance-billing (the admin refunds list for one order — every refund row against the order, newest-first) — mirrors <c>SurveillanceBillingApi.BillingAdminOrdersRefundsTemplate</c>.</summary>
    public static string BillingAdminOrdersRefundsByOrderId(string orderId) => "api/v1/surveillance/billing/admin/orders/" + Uri.EscapeDataString(orderId) + "/refunds";

    /// <summary>desk surveillance-billing (the admin idempotent invoice-document creation verb — {order_id} is the memorial address; blank doc_ref_key derives the per-namespace key) — mirrors <c>SurveillanceBillingApi.BillingAdminOrdersInvoiceTemplate</c>.</summary>
    public static string BillingAdminOrdersInvoiceByOrderId(string orderId) => "api/v1/surveillance/billing/admin/orders/" + Uri.EscapeDataString(orderId) + "/invoice";

    /// <summary>desk surveillance-billing (subscription detail, caller-scoped) — mirrors <c>SurveillanceBillingApi.BillingSubscriptionsBySubscriptionIdTemplate</c>.</summary>
    public static string BillingSubscriptionsBySubscriptionId(string subscriptionId) => "api/v1/surveillance/billing/subscriptions/" + Uri.EscapeDataString(subscriptionId);

    /// <summary>desk surveillance-billing (the subscriber cancel control — AtPeriodEnd default, Immediate refunds only on grace entitlement) — mirrors <c>SurveillanceBillingApi.BillingSubscriptionsCancelTemplate</c>.</summary>
    public static string BillingSubscriptionsCancelBySubscriptionId(string subscriptionId) => "api/v1/surveillance/billing/subscriptions/" + Uri.EscapeDataString(subscriptionId) + "/cancel";

    /// <summary>desk surveillance-billing (the read-only charge history — append-only rows) — mirrors <c>SurveillanceBillingApi.BillingSubscriptionsChargesTemplate</c>.</summary>
    public static string BillingSubscriptionsChargesBySubscriptionId(string subscriptionId) => "api/v1/surveillance/billing/subscriptions/" + Uri.EscapeDataString(subscriptionId) + "/charges";

    /// <summary>desk surveillance-billing (one reconciliation run) — mirrors <c>SurveillanceBillingApi.BillingAdminReconciliationRunsByRunIdTemplate</c>.</summary>
    public static string BillingAdminReconciliationRunsByRunId(string runId) => "api/v1/surveillance/billing/admin/reconciliation/runs/" + Uri.EscapeDataString(runId);

    /// <summary>desk surveillance-billing (the sandbox checkout read-view: a self-contained page, no application chrome, no scripts, always no-store; the token is the unguessable authentication, and an unknown/expired/retired token renders the uniform not-available outcome) — mirrors <c>SurveillanceBillingApi.BillingSandboxCheckoutTemplate</c>.</summary>
    public static string BillingSandboxCheckoutByToken(string token) => "api/v1/surveillance/billing/sandbox/checkout/" + Uri.EscapeDataString(token);

    /// <summary>desk surveillance-billing (the sandbox checkout pay control: the same read-view with one Pay control; POST records the lifecycle-safe provider event and redirects to the deterministic provider-agnostic return URL at the order page) — mirrors <c>SurveillanceBillingApi.BillingSandboxCheckoutPayTemplate</c>.</summary>
    public static string BillingSandboxCheckoutPayByToken(string token) => "api/v1/surveillance/billing/sandbox/checkout/" + Uri.EscapeDataString(token) + "/pay";

    /// <summary>desk surveillance-billing (the sandbox checkout decline control: records provider_declined/sandbox and redirects to the order page — the created outcome with a declined payment, per the contract) — mirrors <c>SurveillanceBillingApi.BillingSandboxCheckoutDeclineTemplate</c>.</summary>
    public static string BillingSandboxCheckoutDeclineByToken(string token) => "api/v1/surveillance/billing/sandbox/checkout/" + Uri.EscapeDataString(token) + "/decline";
}
