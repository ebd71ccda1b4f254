namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// A read's failure face — the title, body and retry text a failed read shows.
/// </summary>
public readonly record struct ReadFailure(string Title, string Body, string Retry);
