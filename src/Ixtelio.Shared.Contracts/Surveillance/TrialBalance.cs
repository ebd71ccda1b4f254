/*
 * Totals for a trial balance, with an attached JournalChain. Balanced is a stored flag, and this
 * record does not compute it from the double totals.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TrialBalance(
    [property: JsonPropertyName("lines")]       IReadOnlyList<TrialBalanceLine> Lines,
    [property: JsonPropertyName("totalDebit")]  double TotalDebit,
    [property: JsonPropertyName("totalCredit")] double TotalCredit,
    [property: JsonPropertyName("balanced")]    bool Balanced,
    [property: JsonPropertyName("chain")]       JournalChain Chain);
