/*
 * Packages one page of AlertWorkItemResult items with its Take and Skip and a HasMore flag into an
 * immutable record with camel-case JSON property names. The public constructor fills four readonly
 * fields, which init accessors may override and which the private copy constructor duplicates for
 * with expressions. Equality, hashing, text output and deconstruction all read those same fields
 * in one order: items, hasMore, take, skip.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Sealed, so the private EqualityContract is the only type Equals ever has to match.
    /// </summary>
    public sealed record PageResponseOfAlertWorkItemResult: System.IEquatable<PageResponseOfAlertWorkItemResult>
    {
        
        /// <summary>
        /// Keeps the caller's list reference as is; edits made later through a mutable list appear
        /// in this record, and a null list is kept as null.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<AlertWorkItemResult> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAlertWorkItemResult"/> record.
        /// </summary>
        public PageResponseOfAlertWorkItemResult(System.Collections.Generic.IReadOnlyList<AlertWorkItemResult> Items, bool HasMore, int Take, int Skip)
        {
            // Each value is stored without checks, so a negative Skip, a zero Take or a null Items
            // all pass through unchanged.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        /// <summary>
        /// Fixed to this record's own type; both the hash and equality include it.
        /// </summary>
        private System.Type EqualityContract => typeof(PageResponseOfAlertWorkItemResult);

        /// <summary>
        /// The "items" name applies to JSON in both directions, and because the parameter names
        /// match the properties, System.Text.Json can deserialize through the public constructor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AlertWorkItemResult> Items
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
            // Init-only, so Take can be replaced by a with expression, for example page with {
            // Take = 25 }, but never after the record is built.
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
            sb.Append("PageResponseOfAlertWorkItemResult");
            sb.Append(" { ");
            // PrintMembers returning true adds the space before "}"; with Take 10, Skip 30 and
            // HasMore true the text ends "HasMore = True, Take = 10, Skip = 30 }".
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
            // Stops runaway recursion by throwing InsufficientExecutionStackException once the
            // stack runs low.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Items = ");
            // Prints the list's own ToString text rather than listing the elements; a null list
            // prints as empty text.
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
            // The hash starts from the type, then repeatedly multiplies by -1521134295 and adds
            // the next field's hash. Since an int hashes to itself, pages that differ only by Skip
            // 30 versus 40 hash exactly 10 apart; a null list contributes 0.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlertWorkItemResult>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAlertWorkItemResult? other)
        {
            // Compares the type and then items, hasMore, take and skip in turn, returning false at
            // the first difference. The lists count as equal only if their Equals agrees, which
            // for arrays and List<T> means the same instance.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlertWorkItemResult>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// A with expression clones through this copy before its init assignments run; the original
        /// and the copy share one items list.
        /// </summary>
        private PageResponseOfAlertWorkItemResult(PageResponseOfAlertWorkItemResult original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AlertWorkItemResult> Items, out bool HasMore, out int Take, out int Skip)
        {
            // Reads through the public properties, in the same order as the constructor
            // parameters.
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
