/*
 * One account row of a trial balance, holding debit, credit and balance as separate doubles. This
 * record does not derive Balance from the other two.
 */
namespace Ixtelio.Shared.Contracts.Surveillance;

using System.Text.Json.Serialization;

public sealed record TrialBalanceLine(
    [property: JsonPropertyName("accountCode")] string AccountCode,
    [property: JsonPropertyName("accountName")] string AccountName,
    [property: JsonPropertyName("debit")]       double Debit,
    [property: JsonPropertyName("credit")]      double Credit,
    [property: JsonPropertyName("balance")]     double Balance);
