/*
 * An asynchronous sign-in call that takes credentials and a cancellation token and returns an
 * outcome.
 */
namespace Ixtelio.Desktop.Foundation;

public delegate Task<IxtelioSignInOutcome> IxtelioSignInAttempt(string email, string password, CancellationToken cancellationToken);
