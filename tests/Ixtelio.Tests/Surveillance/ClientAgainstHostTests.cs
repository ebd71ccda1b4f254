using Ixtelio.Desktop.Foundation;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>The foundation's client as App joins it, failing against the stand-in.</summary>
public sealed class ClientAgainstHostTests(StandInHost host) : IClassFixture<StandInHost>
{
    [Fact]
    public async Task A_wrong_password_is_refused_with_the_hosts_reason()
    {
        var outcome = await host.Connect().Api.SignInAsync(StandInHost.Meera, "not-her-password", CancellationToken.None);

        Assert.Null(outcome.Token);
        Assert.Equal(ApiFailureKind.Unauthorized, outcome.Failure!.Kind);
        Assert.Equal("auth.credentials-invalid", outcome.Failure.Reason);
    }

    [Fact]
    public async Task A_token_the_host_no_longer_knows_ends_the_session_as_refused()
    {
        var (api, session) = host.Connect();
        // Begins a session locally with a token the host never issued, so the next read meets a
        // 401 on the current token.
        session.Begin("forgotten-token", StandInHost.Meera);

        var read = await api.MenuAsync(CancellationToken.None);

        Assert.Equal(ApiFailureKind.Unauthorized, read.Failure!.Kind);
        Assert.False(session.IsSignedIn);
        Assert.Equal(SessionEndReason.TokenRefused, session.EndReason);
    }

    [Fact]
    public async Task A_cancelled_read_comes_back_as_cancelled()
    {
        var api = await host.SignInAsync(StandInHost.Meera, StandInHost.MeeraPassword);

        // The token is cancelled before the call, yet the result still comes back as a failure
        // value rather than a thrown exception.
        var read = await api.MenuAsync(new CancellationToken(canceled: true));

        Assert.Equal(ApiFailureKind.Cancelled, read.Failure!.Kind);
    }
}
