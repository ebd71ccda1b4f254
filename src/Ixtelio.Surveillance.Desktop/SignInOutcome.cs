/*
 * What one sign-in exchange with the surveillance host came to: a session token, a failure, or a
 * request for a second factor. At most one of the three is set.
 */
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Surveillance.Desktop;

/// <summary>
/// The answer of <see cref="SurveillanceApi.SignInAsync"/> and
/// <see cref="SurveillanceApi.SignInWithCodeAsync"/>.
/// </summary>
/// <param name="Token">The app session token, or null when the exchange gave none.</param>
/// <param name="Failure">What refused or broke the exchange, or null.</param>
/// <param name="Challenge">The second factor the host still asks for, or null.</param>
public sealed record SignInOutcome(
    string? Token,
    ApiFailure? Failure,
    SignInSecondFactorChallenge? Challenge);

/// <summary>
/// The host accepted the password but wants a delivered code before it issues a session.
/// </summary>
/// <param name="Methods">The factors the client may prompt for, as the host names them.</param>
public sealed record SignInSecondFactorChallenge(IReadOnlyList<string> Methods);
