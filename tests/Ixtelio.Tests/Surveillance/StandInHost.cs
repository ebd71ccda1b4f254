/*
 * The stand-in surveillance host (stubs/), started in-process on a free loopback port, and the
 * module's API joined over it as App.xaml.cs joins it: one SessionStore, the foundation's client
 * over that session, SurveillanceApi over that client. One host per test class (IClassFixture),
 * so a class that changes the host's state changes only its own.
 */
using Ixtelio.Desktop.Foundation;
using Ixtelio.Surveillance.Desktop;
using Ixtelio.Surveillance.Stub;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

public sealed class StandInHost : IAsyncLifetime
{
    /// <summary>Seeded members: the admin and reviewer, one with the email code on, and a plain user.</summary>
    public const string Asha = "asha@harbour.test", AshaPassword = "Asha!2026";
    public const string Ravi = "ravi@harbour.test", RaviPassword = "Ravi!2026";
    public const string Meera = "meera@harbour.test", MeeraPassword = "Meera!2026";

    public WebApplication Host { get; } = StubHost.Build(["--urls", "http://127.0.0.1:0"]);

    public Uri Origin { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        await Host.StartAsync();
        Origin = new Uri(Host.Urls.First());
    }

    public async Task DisposeAsync() => await Host.DisposeAsync();

    /// <summary>A signed-out client with its own session.</summary>
    public (SurveillanceApi Api, SessionStore Session) Connect()
    {
        var session = new SessionStore();
        return (new SurveillanceApi(new IxtelioApiClient(Origin, session, null, () => "en")), session);
    }

    /// <summary>A client signed in as a member whose sign-in asks no second factor.</summary>
    public async Task<SurveillanceApi> SignInAsync(string email, string password)
    {
        var (api, session) = Connect();
        var outcome = await api.SignInAsync(email, password, CancellationToken.None);
        session.Begin(outcome.Token ?? throw new InvalidOperationException("The stand-in refused " + email), email);
        return api;
    }
}
