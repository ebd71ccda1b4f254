/*
 * Immutable lookup entry pairing a Guid ID with a display label, written by System.Text.Json as id
 * and label; SurveillanceOptionFamilyResponse holds lists of these.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Ixtelio.Shared.Contracts;
using Ixtelio.Shared.Contracts.Surveillance;

#pragma warning disable CS8618

namespace Ixtelio.Shared.Contracts.Surveillance
{
    /// <summary>
    /// Selectable surveillance lookup value.
    /// </summary>
    public sealed record SurveillanceOption(Guid Id, string Label)
    {
        /// <summary>
        /// Option ID.
        /// </summary>
        [JsonPropertyName("id")]
        public Guid Id
        {
            get;
            // Init-only, so the value is fixed once constructed; a with expression yields a
            // changed copy instead.
            init;
        } = Id;

        /// <summary>
        /// Display label.
        /// </summary>
        [JsonPropertyName("label")]
        public string Label
        {
            get;
            init;
        } = Label;
    }
}
