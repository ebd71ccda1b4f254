/*
 * An immutable refund record that serializes to camelCase JSON. It carries the order link, amount,
 * status, timestamps and optional failure, reversal and credit-note details. The explicit
 * constructor and the Deconstruct method list the same fifteen values in the same order. A refund
 * can therefore be built, split back into its values and compared by value like a positional
 * record.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record Refund
{
    /// <summary>
    /// Each parameter name matches its property name. System.Text.Json can then bind the JSON
    /// fields through this single public constructor when it reads a refund.
    /// </summary>
    public Refund(
        Guid Id,
        Guid OrderId,
        string? ProviderRefundId,
        double Amount,
        string Currency,
        string Status,
        string? Reason,
        Guid RequestedByUserId,
        DateTimeOffset RequestedAtUtc,
        DateTimeOffset? CompletedAtUtc,
        string? FailureReason,
        Guid? ReversalEntryId,
        Guid? CreditNoteId,
        string? Ground,
        string? FailureCode)
    {
        // The assignments are plain copies with no validation. Null strings and default Guids are
        // stored as given, even for the non-nullable Currency and Status.
        this.Id = Id;
        this.OrderId = OrderId;
        this.ProviderRefundId = ProviderRefundId;
        this.Amount = Amount;
        this.Currency = Currency;
        this.Status = Status;
        this.Reason = Reason;
        this.RequestedByUserId = RequestedByUserId;
        this.RequestedAtUtc = RequestedAtUtc;
        this.CompletedAtUtc = CompletedAtUtc;
        this.FailureReason = FailureReason;
        this.ReversalEntryId = ReversalEntryId;
        this.CreditNoteId = CreditNoteId;
        this.Ground = Ground;
        this.FailureCode = FailureCode;
    }

    /// <summary>
    /// Each property maps to a fixed camelCase JSON name. Renaming a property in C# does not change
    /// the JSON contract, but editing the attribute does.
    /// </summary>
    [JsonPropertyName("id")]
    public Guid Id { get; init; }

    [JsonPropertyName("orderId")]
    public Guid OrderId { get; init; }

    [JsonPropertyName("providerRefundId")]
    public string? ProviderRefundId { get; init; }

    /// <summary>
    /// A double holds the amount, so fractional values such as 12.5 are kept but are subject to
    /// binary floating-point rounding.
    /// </summary>
    [JsonPropertyName("amount")]
    public double Amount { get; init; }

    [JsonPropertyName("currency")]
    public string Currency { get; init; }

    [JsonPropertyName("status")]
    public string Status { get; init; }

    [JsonPropertyName("reason")]
    public string? Reason { get; init; }

    [JsonPropertyName("requestedByUserId")]
    public Guid RequestedByUserId { get; init; }

    [JsonPropertyName("requestedAtUtc")]
    public DateTimeOffset RequestedAtUtc { get; init; }

    [JsonPropertyName("completedAtUtc")]
    public DateTimeOffset? CompletedAtUtc { get; init; }

    [JsonPropertyName("failureReason")]
    public string? FailureReason { get; init; }

    [JsonPropertyName("reversalEntryId")]
    public Guid? ReversalEntryId { get; init; }

    [JsonPropertyName("creditNoteId")]
    public Guid? CreditNoteId { get; init; }

    [JsonPropertyName("ground")]
    public string? Ground { get; init; }

    [JsonPropertyName("failureCode")]
    public string? FailureCode { get; init; }

    /// <summary>
    /// The order of the out parameters matches the constructor. So var (id, orderId, ...) = refund
    /// yields the same sequence used to build it. Adding a property means updating both lists in
    /// step.
    /// </summary>
    public void Deconstruct(
        out Guid Id,
        out Guid OrderId,
        out string? ProviderRefundId,
        out double Amount,
        out string Currency,
        out string Status,
        out string? Reason,
        out Guid RequestedByUserId,
        out DateTimeOffset RequestedAtUtc,
        out DateTimeOffset? CompletedAtUtc,
        out string? FailureReason,
        out Guid? ReversalEntryId,
        out Guid? CreditNoteId,
        out string? Ground,
        out string? FailureCode)
    {
        Id = this.Id;
        OrderId = this.OrderId;
        ProviderRefundId = this.ProviderRefundId;
        Amount = this.Amount;
        Currency = this.Currency;
        Status = this.Status;
        Reason = this.Reason;
        RequestedByUserId = this.RequestedByUserId;
        RequestedAtUtc = this.RequestedAtUtc;
        CompletedAtUtc = this.CompletedAtUtc;
        FailureReason = this.FailureReason;
        ReversalEntryId = this.ReversalEntryId;
        CreditNoteId = this.CreditNoteId;
        Ground = this.Ground;
        FailureCode = this.FailureCode;
    }
}
