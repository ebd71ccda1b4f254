using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts;
using Ixtelio.Shared.Contracts.Surveillance;

#pragma warning disable CS8618

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Options for one surveillance lookup family.
    /// </summary>
    public sealed record SurveillanceOptionFamilyResponse(string Family, IReadOnlyList<SurveillanceOption> Options)
    {
        /// <summary>
        /// Source lookup family.
        /// </summary>
        [JsonPropertyName("family")]
        public string Family
        {
            // Family names the lookup group this option list belongs to.
            get;
            init;
        } = Family;

        /// <summary>
        /// Option values.
        /// </summary>
        [JsonPropertyName("options")]
        public IReadOnlyList<SurveillanceOption> Options
        {
            // Record equality compares the Options list by reference, so two families with the
            // same items in different list instances are not equal.
            get;
            init;
        } = Options;
    }
}
