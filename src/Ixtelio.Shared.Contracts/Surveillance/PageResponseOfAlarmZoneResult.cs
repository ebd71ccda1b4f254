/*
 * Wraps one page of AlarmZoneResult items, the Take and Skip that produced it, and a HasMore flag
 * in an immutable sealed record with camel-case JSON names. All four values live in readonly
 * fields, written by the public constructor, by the init accessors or by the private copy
 * constructor that with expressions use. Equality, hashing, printing and deconstruction each walk
 * the fields in the same order: items, hasMore, take, skip.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Because the record is sealed, EqualityContract can stay private, and the type check in
    /// Equals only ever meets this exact type.
    /// </summary>
    public sealed record PageResponseOfAlarmZoneResult: System.IEquatable<PageResponseOfAlarmZoneResult>
    {
        
        private readonly System.Collections.Generic.IReadOnlyList<AlarmZoneResult> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAlarmZoneResult"/> record.
        /// </summary>
        public PageResponseOfAlarmZoneResult(System.Collections.Generic.IReadOnlyList<AlarmZoneResult> Items, bool HasMore, int Take, int Skip)
        {
            // Stores arguments unchecked: Items may be null, Take and Skip may be negative, and
            // nothing makes HasMore agree with the item count.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        private System.Type EqualityContract => typeof(PageResponseOfAlarmZoneResult);

        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AlarmZoneResult> Items
        {
            get => this._items;
            // Init-only accessors write the readonly field directly, so a with expression can
            // replace Items on its copy, but no code can change it afterwards.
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
            sb.Append("PageResponseOfAlarmZoneResult");
            sb.Append(" { ");
            // The true from PrintMembers adds the space before "}"; for example, Take 50, Skip 0
            // and HasMore true print as "HasMore = True, Take = 50, Skip = 0 }".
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
            // Appends the list's own ToString text rather than its elements; a null list appends
            // nothing, leaving "Items = , HasMore = ...".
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
            // Each step multiplies the running hash by -1521134295 and adds the next field's hash.
            // Because Take is multiplied once more than Skip, raising Take by 1 shifts the result
            // by -1521134295, while raising Skip by 1 shifts it by 1. A bool adds 1 for true and 0
            // for false.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlarmZoneResult>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAlarmZoneResult? other)
        {
            // After the same-reference shortcut and the null check, the fields are compared in
            // declaration order. The item lists match only when the list's Equals says so, which
            // for arrays and List<T> means the very same instance.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AlarmZoneResult>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// Copies the field values for with expressions, so the new record and the original share
        /// one items list.
        /// </summary>
        private PageResponseOfAlarmZoneResult(PageResponseOfAlarmZoneResult original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AlarmZoneResult> Items, out bool HasMore, out int Take, out int Skip)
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
