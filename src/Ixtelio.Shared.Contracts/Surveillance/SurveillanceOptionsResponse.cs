/*
 * Top of the lookup tree: a read-only list of families, each holding a family name and its
 * SurveillanceOption entries, serialized under families.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts;
using Ixtelio.Shared.Contracts.Surveillance;

#pragma warning disable CS8618

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Surveillance lookup options grouped by family.
    /// </summary>
    public sealed record SurveillanceOptionsResponse(IReadOnlyList<SurveillanceOptionFamilyResponse> Families)
    {
        /// <summary>
        /// Option families.
        /// </summary>
        [JsonPropertyName("families")]
        public IReadOnlyList<SurveillanceOptionFamilyResponse> Families
        {
            get;
            // Initialized from the positional parameter, so the JSON name on this explicit
            // property is used.
            init;
        } = Families;
    }
}
