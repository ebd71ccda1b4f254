/*
 * Represents one page of AntiPassbackPolicyResult items with its Take and Skip and a HasMore flag,
 * as an immutable sealed record that System.Text.Json writes under camel-case names. Four readonly
 * fields hold the state; they are set by the public constructor, by the init accessors, or by the
 * private copy constructor a with expression copies through. Equals and GetHashCode read the
 * fields directly, while ToString and Deconstruct go through the properties, all in the order
 * items, hasMore, take, skip.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Because the record is sealed, the type test in Equals can only succeed for this exact
    /// record, and EqualityContract stays private.
    /// </summary>
    public sealed record PageResponseOfAntiPassbackPolicyResult: System.IEquatable<PageResponseOfAntiPassbackPolicyResult>
    {
        
        /// <summary>
        /// The list reference passes straight through from the constructor or initializer; there is
        /// no copy and no null check.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAntiPassbackPolicyResult"/> record.
        /// </summary>
        public PageResponseOfAntiPassbackPolicyResult(System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult> Items, bool HasMore, int Take, int Skip)
        {
            // The arguments are taken as given, so HasMore is not computed from the list, and a
            // Take of 0 or a negative Skip is accepted.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        /// <summary>
        /// Included first in both the hash and the equality test.
        /// </summary>
        private System.Type EqualityContract => typeof(PageResponseOfAntiPassbackPolicyResult);

        /// <summary>
        /// Matching the constructor parameter Items by name lets System.Text.Json fill "items"
        /// through the public constructor during deserialization.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult> Items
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
            // Settable only during construction or in a with expression, so a built page's Take
            // cannot drift.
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
            sb.Append("PageResponseOfAntiPassbackPolicyResult");
            sb.Append(" { ");
            // Since PrintMembers always returns true, the output always has a space before "}",
            // for example "..., Take = 100, Skip = 200 }".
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
            // Raises InsufficientExecutionStackException rather than crashing with a stack
            // overflow when printing nests too deeply.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Items = ");
            // Appends the list's own ToString text, not its items; a null list leaves nothing
            // after "Items = ".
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
            // A running total is multiplied by -1521134295 before each field hash is added,
            // starting from the type and ending with Skip. A bool adds 1 for true and 0 for false,
            // and an int adds its own value, so Skip 200 versus 201 changes the hash by exactly 1.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAntiPassbackPolicyResult? other)
        {
            // A reference match returns true without further work, and null returns false.
            // Otherwise every field must match in declaration order; the item lists rely on their
            // own Equals, so two distinct List<T> instances never match even with equal items.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// Used when a with expression runs: all four fields are copied, and the items list is
        /// shared rather than cloned.
        /// </summary>
        private PageResponseOfAntiPassbackPolicyResult(PageResponseOfAntiPassbackPolicyResult original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AntiPassbackPolicyResult> Items, out bool HasMore, out int Take, out int Skip)
        {
            // Outputs follow the constructor parameter order, so a tuple pattern sees items first
            // and skip last.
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
