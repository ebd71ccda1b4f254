using System.Text.Json;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts;

#pragma warning disable CS8618

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Structured detection-search response returned by the Surveillance service.
    /// </summary>
    public sealed record StructuredDetectionSearchResponse(string Mode, int Total, PageResponseOfDetectionSearchItem Page)
    {
        /// <summary>
        /// Search execution mode.
        /// </summary>
        [JsonPropertyName("mode")]
        public string Mode
        {
            // The constructor parameter seeds this property, and the JSON name comes from the
            // attribute, so renaming the parameter changes deserialization matching but not the
            // wire name.
            get;
            init;
        } = Mode;

        /// <summary>
        /// Total matching detection rows.
        /// </summary>
        [JsonPropertyName("total")]
        public int Total
        {
            // Total counts every matching row, not just this page, so it can exceed the number of
            // items in Page.
            get;
            init;
        } = Total;

        /// <summary>
        /// One page of matching detection rows.
        /// </summary>
        [JsonPropertyName("page")]
        public PageResponseOfDetectionSearchItem Page
        {
            // Record equality compares Page by its own Equals, so two responses are equal only if
            // their pages compare equal.
            get;
            init;
        } = Page;
    }
}
