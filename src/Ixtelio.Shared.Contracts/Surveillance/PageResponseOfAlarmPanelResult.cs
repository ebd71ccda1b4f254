/*
 * Carries one page of AlarmPanelResult items along with its Take and Skip values and a HasMore
 * flag, as an immutable record that System.Text.Json writes under camel-case names. The public
 * constructor, the init accessors and the private copy constructor behind with expressions all
 * fill the same four readonly fields. Equals, GetHashCode, ToString and Deconstruct read those
 * fields back in one fixed order: items, hasMore, take, skip.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    public sealed record PageResponseOfAlarmPanelResult: System.IEquatable<PageResponseOfAlarmPanelResult>
    {
        
        /// <summary>
        /// Holds the list reference exactly as passed in; nothing copies it, so later changes to a
        /// mutable source list show through Items.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<AlarmPanelResult> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAlarmPanelResult"/> record.
        /// </summary>
        public PageResponseOfAlarmPanelResult(System.Collections.Generic.IReadOnlyList<AlarmPanelResult> Items, bool HasMore, int Take, int Skip)
        {
            // No argument is checked: a null list or a negative Take or Skip is stored as given,
            // and HasMore is not derived from the list count.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        private System.Type EqualityContract => typeof(PageResponseOfAlarmPanelResult);

        /// <summary>
        /// The constructor parameter names match these property names, which lets System.Text.Json
        /// bind the "items", "hasMore", "take" and "skip" values through the public constructor
        /// when reading.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AlarmPanelResult> Items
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
            sb.Append("PageResponseOfAlarmPanelResult");
            sb.Append(" { ");
            // PrintMembers always returns true, so a space always goes before the closing brace;
            // with Take 20, Skip 40 and HasMore false the text ends "HasMore = False, Take = 20,
            // Skip = 40 }".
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
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Items = ");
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
            // Folds the type hash and then each field hash in order, multiplying the running value
            // by -1521134295 before adding the next one. An int hashes to its own value, so two
            // pages that differ only by Skip 0 versus 20 get hashes exactly 20 apart. A null list
            // adds 0.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlarmPanelResult>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAlarmPanelResult? other)
        {
            // Returns true at once for the same reference and false for null; otherwise it
            // compares the type, then items, hasMore, take and skip, stopping at the first
            // mismatch. Items uses the list's own Equals, so separate List<T> instances with equal
            // contents make the pages unequal.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlarmPanelResult>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// A with expression starts from this field-for-field copy before applying its init
        /// assignments; the items list is shared with the original, not duplicated.
        /// </summary>
        private PageResponseOfAlarmPanelResult(PageResponseOfAlarmPanelResult original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AlarmPanelResult> Items, out bool HasMore, out int Take, out int Skip)
        {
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
