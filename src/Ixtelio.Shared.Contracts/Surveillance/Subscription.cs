using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts;

#pragma warning disable CS8618

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Safe subscription response.
    /// </summary>
    public sealed record Subscription(Guid Id, string Reference, string Status, string Ending, string PlanKey, double IntroAmount, int IntroDays, double RecurringAmount, int RecurringMonths, string Currency, bool HasAccess, DateTimeOffset? AccessUntilUtc, DateTimeOffset? CurrentPeriodEndUtc, DateTimeOffset? CancelledAtUtc, bool CancelAtPeriodEnd, string CheckoutUrl, DateTimeOffset? CheckoutExpiresAtUtc, int PaidCount, DateTimeOffset CreatedAtUtc)
    {
        /// <summary>
        /// Subscription ID.
        /// </summary>
        [JsonPropertyName("id")]
        public Guid Id
        {
            // System.Text.Json binds constructor parameters to properties by name, ignoring case,
            // so each parameter must keep the same name as its property.
            get;
            init;
        } = Id;

        /// <summary>
        /// Subscription reference.
        /// </summary>
        [JsonPropertyName("reference")]
        public string Reference
        {
            get;
            init;
        } = Reference;

        /// <summary>
        /// Subscription status value.
        /// </summary>
        [JsonPropertyName("status")]
        public string Status
        {
            // Status and Ending are free strings. An unknown value reaches callers as it is rather
            // than failing deserialization.
            get;
            init;
        } = Status;

        /// <summary>
        /// Subscription ending value.
        /// </summary>
        [JsonPropertyName("ending")]
        public string Ending
        {
            get;
            init;
        } = Ending;

        /// <summary>
        /// Plan key.
        /// </summary>
        [JsonPropertyName("planKey")]
        public string PlanKey
        {
            get;
            init;
        } = PlanKey;

        /// <summary>
        /// Introductory amount.
        /// </summary>
        [JsonPropertyName("introAmount")]
        public double IntroAmount
        {
            // Amounts are binary doubles, so a value such as 19.99 is held only approximately.
            // Format or round them before showing or comparing.
            get;
            init;
        } = IntroAmount;

        /// <summary>
        /// Introductory period length in days.
        /// </summary>
        [JsonPropertyName("introDays")]
        public int IntroDays
        {
            // When this field is absent from the JSON, the value becomes 0, which cannot be told
            // apart from a real zero-day intro.
            get;
            init;
        } = IntroDays;

        /// <summary>
        /// Recurring amount.
        /// </summary>
        [JsonPropertyName("recurringAmount")]
        public double RecurringAmount
        {
            get;
            init;
        } = RecurringAmount;

        /// <summary>
        /// Recurring period length in months.
        /// </summary>
        [JsonPropertyName("recurringMonths")]
        public int RecurringMonths
        {
            // RecurringMonths pairs with RecurringAmount. For example, 30.0 over 3 months is
            // charged once per three-month period.
            get;
            init;
        } = RecurringMonths;

        /// <summary>
        /// Currency.
        /// </summary>
        [JsonPropertyName("currency")]
        public string Currency
        {
            get;
            init;
        } = Currency;

        /// <summary>
        /// True when the subscription currently grants service access.
        /// </summary>
        [JsonPropertyName("hasAccess")]
        public bool HasAccess
        {
            // HasAccess is sent by the service as a separate value and is not worked out here from
            // AccessUntilUtc or the period dates.
            get;
            init;
        } = HasAccess;

        /// <summary>
        /// Access expiry, when applicable.
        /// </summary>
        [JsonPropertyName("accessUntilUtc")]
        public DateTimeOffset? AccessUntilUtc
        {
            // The nullable timestamps are null when the JSON value is null or the field is
            // missing.
            get;
            init;
        } = AccessUntilUtc;

        /// <summary>
        /// Current paid period end, when applicable.
        /// </summary>
        [JsonPropertyName("currentPeriodEndUtc")]
        public DateTimeOffset? CurrentPeriodEndUtc
        {
            get;
            init;
        } = CurrentPeriodEndUtc;

        /// <summary>
        /// Cancellation timestamp, when applicable.
        /// </summary>
        [JsonPropertyName("cancelledAtUtc")]
        public DateTimeOffset? CancelledAtUtc
        {
            get;
            init;
        } = CancelledAtUtc;

        /// <summary>
        /// True when cancellation is scheduled at period end.
        /// </summary>
        [JsonPropertyName("cancelAtPeriodEnd")]
        public bool CancelAtPeriodEnd
        {
            get;
            init;
        } = CancelAtPeriodEnd;

        /// <summary>
        /// Checkout URL, when applicable.
        /// </summary>
        [JsonPropertyName("checkoutUrl")]
        public string CheckoutUrl
        {
            // With CS8618 suppressed, these non-nullable strings can still hold null after
            // deserialization when the field is absent.
            get;
            init;
        } = CheckoutUrl;

        /// <summary>
        /// Checkout expiration timestamp, when applicable.
        /// </summary>
        [JsonPropertyName("checkoutExpiresAtUtc")]
        public DateTimeOffset? CheckoutExpiresAtUtc
        {
            get;
            init;
        } = CheckoutExpiresAtUtc;

        /// <summary>
        /// Number of paid periods.
        /// </summary>
        [JsonPropertyName("paidCount")]
        public int PaidCount
        {
            // Init-only setters keep the record immutable after construction. Use a
            // with-expression to get a changed copy.
            get;
            init;
        } = PaidCount;

        /// <summary>
        /// Creation timestamp.
        /// </summary>
        [JsonPropertyName("createdAtUtc")]
        public DateTimeOffset CreatedAtUtc
        {
            // CreatedAtUtc is not nullable, so a missing value deserializes to
            // DateTimeOffset.MinValue rather than null.
            get;
            init;
        } = CreatedAtUtc;
    }
}
