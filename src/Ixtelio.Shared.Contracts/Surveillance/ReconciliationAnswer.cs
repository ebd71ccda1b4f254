/*
 * Pairs a reconciliation run with its found items as one reply, and carries the optional time
 * window that a run request sends.
 */
using System.Text.Json.Serialization;

namespace Ixtelio.Shared.Contracts.Surveillance;

public sealed record ReconciliationAnswer(
    [property: JsonPropertyName("run")]   ReconciliationRun Run,
    [property: JsonPropertyName("items")] IReadOnlyList<ReconciliationItem> Items);

/// <summary>
/// One finding, linked to its run by RunId; the amount fields are nullable, so a missing expected,
/// actual or fee amount is sent as JSON null rather than zero.
/// </summary>
public sealed record ReconciliationItem(
    [property: JsonPropertyName("id")]               Guid Id,
    [property: JsonPropertyName("runId")]            Guid RunId,
    [property: JsonPropertyName("kind")]             string Kind,
    [property: JsonPropertyName("orderId")]          Guid? OrderId,
    [property: JsonPropertyName("orderReference")]   string? OrderReference,
    [property: JsonPropertyName("providerPaymentId")] string? ProviderPaymentId,
    [property: JsonPropertyName("expectedAmount")]   double? ExpectedAmount,
    [property: JsonPropertyName("actualAmount")]     double? ActualAmount,
    [property: JsonPropertyName("feeAmount")]        double? FeeAmount,
    [property: JsonPropertyName("note")]             string? Note,
    [property: JsonPropertyName("foundAtUtc")]       DateTimeOffset FoundAtUtc);

/// <summary>
/// Either bound may be null, and is then sent as JSON null.
/// </summary>
public sealed record ReconciliationRequest(
    [property: JsonPropertyName("fromUtc")] DateTimeOffset? FromUtc,
    [property: JsonPropertyName("toUtc")]   DateTimeOffset? ToUtc);
