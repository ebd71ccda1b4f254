/*
 * Covers sign-in with and without a second factor, a live viewing session, and opening a recording
 * as media, each on a fresh client of the class's shared host.
 */
using Ixtelio.Surveillance.Desktop;
using Ixtelio.Surveillance.Stub;
using Xunit;

namespace Ixtelio.Tests.Surveillance;

/// <summary>What the sign-in, live and playback pages ask of the host.</summary>
public sealed class SignInAndMediaTests(StandInHost host) : IClassFixture<StandInHost>
{
    private static readonly CancellationToken None = CancellationToken.None;
    /// <summary>
    /// Camera id string used by both the viewing test and the recordings test.
    /// </summary>
    private const string MainGate = "20000000-0000-0000-0000-000000000001";

    [Fact]
    public async Task A_password_alone_signs_in()
    {
        var outcome = await host.Connect().Api.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword, None);

        Assert.False(string.IsNullOrWhiteSpace(outcome.Token));
        Assert.Null(outcome.Challenge);
    }

    [Fact]
    public async Task A_second_factor_refuses_a_wrong_code_and_takes_the_delivered_one()
    {
        var api = host.Connect().Api;

        var challenged = await api.SignInAsync(StandInHost.Ravi, StandInHost.RaviPassword, None);
        var wrong = await api.SignInWithCodeAsync(StandInHost.Ravi, StandInHost.RaviPassword, "0000000", None);
        // Reads from the host the code it delivered to this member after the challenged sign-in
        // above.
        var code = StubHost.DeliveredCode(host.Host, StandInHost.Ravi)!;
        var right = await api.SignInWithCodeAsync(StandInHost.Ravi, StandInHost.RaviPassword, code, None);

        Assert.Null(challenged.Token);
        Assert.Equal(["email"], challenged.Challenge!.Methods);
        Assert.Null(wrong.Token);
        // SignInRefusalText turns the refusal into text through the given KeyStrings; here that
        // text must be the code-refused key.
        Assert.Equal("local_signin_code_refused", SignInRefusalText.For(wrong.Failure!, new KeyStrings()));
        Assert.False(string.IsNullOrWhiteSpace(right.Token));
    }

    [Fact]
    public async Task A_viewing_session_opens_and_closes()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var opened = (await api.OpenViewingAsync(MainGate, None)).Value!;
        // Closing takes the session id in "D" form, and the answer echoes the same SessionId.
        var closed = await api.CloseViewingAsync(opened.SessionId.ToString("D"), None);

        Assert.False(string.IsNullOrEmpty(opened.MediaToken));
        Assert.Equal(opened.SessionId, closed.Value!.SessionId);
    }

    [Fact]
    public async Task A_cameras_recordings_are_listed_and_one_opens_as_media()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var recordings = (await api.RecordingsAsync(MainGate, None)).Value!;
        var media = (await api.OpenRecordingMediaAsync(recordings[0].Id.ToString("D"), None)).Value!;

        // The opened stream's size must equal the row's MediaBytes, cast to ulong for the
        // comparison; the media is served as an MPEG transport stream.
        Assert.Equal((ulong)recordings[0].MediaBytes, media.Stream.Size);
        Assert.Equal("video/mp2t", media.ContentType);
    }
}
