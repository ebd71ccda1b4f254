namespace Ixtelio.Desktop.Foundation;

/// <summary>In-memory, per-activation session, raising <see cref="Changed"/> on every boundary change so the
/// browser clears the old user's content and re-chooses its lifetime.</summary>
public sealed class SessionStore
{
    public string? Token { get; private set; }
    public string? Email { get; private set; }
    public bool IsSignedIn => Token is not null;

    /// <summary>The last end reason, kept once cleared so the sign-in screen can explain itself; cleared by the
    /// next successful sign-in (<see cref="Begin"/>) and by the user dismissing the notice.</summary>
    public SessionEndReason? EndReason { get; private set; }

    /// <summary>Raised at every boundary change - begun, cleared, or refused.</summary>
    public event EventHandler? Changed;

    public void Begin(string token, string email)
    {
        Token = token;
        Email = email;
        // A fresh sign-in wipes any earlier end reason, so the sign-in screen's notice never
        // outlives the new session.
        EndReason = null;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A deliberate sign-out: nothing happened, so no end reason.</summary>
    public void Clear()
    {
        Token = null;
        Email = null;
        EndReason = null;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The server refused the token. Idempotent: only the first refusal raises the boundary,
    /// so two concurrent 401s cannot flip the user back to sign-in mid-flow.</summary>
    public void Refuse()
    {
        // A second refusal while already signed out by refusal returns early, so listeners see one
        // boundary, not two.
        if (Token is null && EndReason == SessionEndReason.TokenRefused) return;
        Token = null;
        Email = null;
        EndReason = SessionEndReason.TokenRefused;
        Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The user dismissed the sign-in notice: no boundary change, just the wording goes.</summary>
    public void DismissEndReason()
    {
        // Nothing to dismiss raises no event, so repeated dismissals cause no redraw.
        if (EndReason is null) return;
        EndReason = null;
        Changed?.Invoke(this, EventArgs.Empty);
    }
}
