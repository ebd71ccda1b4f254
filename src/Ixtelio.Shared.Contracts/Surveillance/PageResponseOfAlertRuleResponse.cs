/*
 * Holds one page of AlertRuleResponse items together with its Take and Skip values and a HasMore
 * flag, as an immutable record serialized with System.Text.Json under camel-case names. Four
 * readonly fields back the public properties and are set only by the constructor, by the init
 * accessors, or by the private copy constructor a with expression clones through. The value
 * members GetHashCode, Equals, ToString and Deconstruct all use those fields in the order items,
 * hasMore, take, skip, so equal pages always share a hash.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Sealing the record keeps EqualityContract private and fixed to this type, so Equals never
    /// has to compare against a derived record.
    /// </summary>
    public sealed record PageResponseOfAlertRuleResponse: System.IEquatable<PageResponseOfAlertRuleResponse>
    {
        
        /// <summary>
        /// Stores whatever list reference the caller supplies; a null list is allowed, and it is
        /// never copied.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<AlertRuleResponse> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAlertRuleResponse"/> record.
        /// </summary>
        public PageResponseOfAlertRuleResponse(System.Collections.Generic.IReadOnlyList<AlertRuleResponse> Items, bool HasMore, int Take, int Skip)
        {
            // Nothing here validates the input or relates HasMore to Items.Count, so a page
            // claiming more results with an empty list is accepted.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        /// <summary>
        /// Returns this record's own type; Equals requires both sides to report it.
        /// </summary>
        private System.Type EqualityContract => typeof(PageResponseOfAlertRuleResponse);

        /// <summary>
        /// System.Text.Json reads and writes this as "items", and the constructor parameter named
        /// Items lets deserialization fill it through the public constructor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AlertRuleResponse> Items
        {
            get => this._items;
            init => this._items = value;
        }

        [System.Text.Json.Serialization.JsonPropertyName("hasMore")]
        public bool HasMore
        {
            get => this._hasMore;
            init => this._hasMore = value;
        }

        [System.Text.Json.Serialization.JsonPropertyName("take")]
        public int Take
        {
            get => this._take;
            // Being init-only, Take can only be set during construction or in a with expression
            // such as page with { Take = 10 }.
            init => this._take = value;
        }

        [System.Text.Json.Serialization.JsonPropertyName("skip")]
        public int Skip
        {
            get => this._skip;
            init => this._skip = value;
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("PageResponseOfAlertRuleResponse");
            sb.Append(" { ");
            // PrintMembers always returns true, so the output is always
            // "PageResponseOfAlertRuleResponse { ... }" with a space before the brace.
            if (PrintMembers(sb))
            {
                sb.Append(" ");
            }
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Appends the string representation of the members of this instance.
        /// </summary>
        private bool PrintMembers(System.Text.StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // nested printing runs too deep.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Items = ");
            // Appends the list's own ToString text, not its elements; a null list appends nothing.
            builder.Append(this.Items);
            builder.Append(", HasMore = ");
            builder.Append(HasMore.ToString());
            builder.Append(", Take = ");
            builder.Append(Take.ToString());
            builder.Append(", Skip = ");
            builder.Append(Skip.ToString());
            return true;
        }

        /// <summary>
        /// Content-based hashcode for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Combines the type hash and the four field hashes left to right, multiplying by
            // -1521134295 between steps. Int and bool hashes are their own values (true is 1), so
            // two pages differing only by Skip 10 versus 11 hash one apart.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlertRuleResponse>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAlertRuleResponse? other)
        {
            // A short-circuit chain: same reference gives true, null gives false, otherwise the
            // type and then each field must match in turn. Lists compare with their own Equals, so
            // equal contents in two separate lists do not count as equal.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlertRuleResponse>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// A with expression copies every field here first and only then applies its changes; the
        /// items list itself is shared, not cloned.
        /// </summary>
        private PageResponseOfAlertRuleResponse(PageResponseOfAlertRuleResponse original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AlertRuleResponse> Items, out bool HasMore, out int Take, out int Skip)
        {
            // Outputs follow the constructor's parameter order, so var (items, hasMore, take,
            // skip) = page reverses new(items, hasMore, take, skip).
            Items = this.Items;
            HasMore = this.HasMore;
            Take = this.Take;
            Skip = this.Skip;
        }
    }
}
#pragma warning restore CS8669
#pragma warning restore SA1649 // File name must match first type name
#pragma warning restore SA1402 // File may only contain a single type
#pragma warning restore SA1403
#pragma warning restore CA1062, CA1068, CA2016
