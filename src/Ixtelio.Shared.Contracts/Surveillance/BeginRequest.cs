/*
 * Carries the current password for starting a credential change.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text;
using System.Text.Json.Serialization;

/// <summary>Begin a credential change.</summary>
public sealed record BeginRequest(
    [property: JsonPropertyName("currentPassword")] string CurrentPassword)
{
    /// <summary>
    /// The record's ToString calls this, so the password appears only as asterisks.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("CurrentPassword = ***");
        return true;
    }
}
