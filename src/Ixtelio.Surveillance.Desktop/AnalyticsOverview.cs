/*
 * Groups business analytics answers and analytics rule results into a single record.
 */
using System.Collections.Generic;
using Ixtelio.Shared.Contracts.Surveillance;

namespace Ixtelio.Surveillance.Desktop;

public sealed record AnalyticsOverview(
    IReadOnlyList<BusinessAnalyticsResponse> Answers,
    IReadOnlyList<AnalyticsRuleResult> Rules);
