/*
 * Holds one page of AssistantConversationView items together with its Take and Skip values and a
 * HasMore flag, as an immutable record that System.Text.Json writes under camel-case names. The
 * public constructor, the init accessors and the private copy constructor used for with
 * expressions each write the four readonly fields. Every value member reads them in the order
 * items, hasMore, take, skip, and equality and hashing use the same fields, so they stay in step.
 */
#pragma warning disable SA1403
#pragma warning disable CA2016, CA1068, CA1062
#pragma warning disable SA1649 // File name must match first type name
#pragma warning disable SA1402 // File may only contain a single type
#pragma warning disable CS8669
namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Sealed, which keeps EqualityContract private and means Equals only has to match this one
    /// type.
    /// </summary>
    public sealed record PageResponseOfAssistantConversationView: System.IEquatable<PageResponseOfAssistantConversationView>
    {
        
        /// <summary>
        /// Refers to the caller's list rather than to a copy; a null list is also kept as given.
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyList<AssistantConversationView> _items;
        
        private readonly bool _hasMore;
        
        private readonly int _take;
        
        private readonly int _skip;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageResponseOfAssistantConversationView"/> record.
        /// </summary>
        public PageResponseOfAssistantConversationView(System.Collections.Generic.IReadOnlyList<AssistantConversationView> Items, bool HasMore, int Take, int Skip)
        {
            // Nothing is validated: Items may be null, Take and Skip may be zero or negative, and
            // HasMore is stored without being compared with the item count.
            this._items = Items;
            this._hasMore = HasMore;
            this._take = Take;
            this._skip = Skip;
        }

        /// <summary>
        /// Equals requires both records to report this type, and the hash is seeded from it.
        /// </summary>
        private System.Type EqualityContract => typeof(PageResponseOfAssistantConversationView);

        /// <summary>
        /// The JSON name is "items" in both directions, and the matching constructor parameter name
        /// lets System.Text.Json build the record through the public constructor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("items")]
        public System.Collections.Generic.IReadOnlyList<AssistantConversationView> Items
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
            // Init-only, so a with expression such as page with { Take = 5 } can set Take, but
            // nothing can change it afterwards.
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
            sb.Append("PageResponseOfAssistantConversationView");
            sb.Append(" { ");
            // PrintMembers always returns true, so a space always goes before "}"; for example,
            // Take 5, Skip 15 and HasMore false end as "HasMore = False, Take = 5, Skip = 15 }".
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
            // Throws InsufficientExecutionStackException once the remaining stack is too small,
            // instead of letting deeply nested printing overflow the stack.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append("Items = ");
            // Uses the list's own ToString text rather than enumerating it; a null list adds
            // nothing after "Items = ".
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
            // Starts from the type hash, then for each field multiplies by -1521134295 and adds
            // that field's hash. Because an int hashes to itself, moving Skip from 15 to 20 raises
            // the hash by exactly 5, and a null list adds 0.
            return (((((((System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode(this.EqualityContract) * -1521134295) + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AssistantConversationView>>.Default.GetHashCode(this._items)) * -1521134295) + System.Collections.Generic.EqualityComparer<bool>.Default.GetHashCode(this._hasMore)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._take)) * -1521134295) + System.Collections.Generic.EqualityComparer<int>.Default.GetHashCode(this._skip);
        }

        /// <summary>
        /// Content-based equality for this instance.
        /// </summary>
        public bool Equals(PageResponseOfAssistantConversationView? other)
        {
            // Returns true for the same reference and false for null; otherwise the type and all
            // four fields must match, checked in order and stopping at the first difference. The
            // item lists use their own Equals, so equal contents held in separate List<T>
            // instances do not match.
            return (object)this == (object)other || (other is not null && this.EqualityContract == other.EqualityContract && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IReadOnlyList<AssistantConversationView>>.Default.Equals(this._items, other._items) && System.Collections.Generic.EqualityComparer<bool>.Default.Equals(this._hasMore, other._hasMore) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._take, other._take) && System.Collections.Generic.EqualityComparer<int>.Default.Equals(this._skip, other._skip));
        }

        /// <summary>
        /// The copy taken by a with expression before its assignments; it reuses the original items
        /// list.
        /// </summary>
        private PageResponseOfAssistantConversationView(PageResponseOfAssistantConversationView original)
        {
            this._items = original._items;
            this._hasMore = original._hasMore;
            this._take = original._take;
            this._skip = original._skip;
        }

        /// <summary>
        /// Deconstruction for this instance.
        /// </summary>
        public void Deconstruct(out System.Collections.Generic.IReadOnlyList<AssistantConversationView> Items, out bool HasMore, out int Take, out int Skip)
        {
            // Outputs follow the constructor's order: items, hasMore, take, skip.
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
