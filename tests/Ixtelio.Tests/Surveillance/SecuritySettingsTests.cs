/*
 * Checks two account security settings through a signed-in API: the app lock is saved, verified
 * with a right and a wrong PIN, and removed; the email code is turned on, seen as a challenge on a
 * fresh sign-in, and turned off again.
 */
using Xunit;

namespace Ixtelio.Tests.Surveillance;

public sealed class SecuritySettingsTests(StandInHost host) : IClassFixture<StandInHost>
{
    [Fact]
    public async Task The_app_lock_is_saved_verified_and_removed()
    {
        var api = await host.SignInAsync(StandInHost.Meera, StandInHost.MeeraPassword);

        var saved = await api.SaveAppLockAsync("", StandInHost.MeeraPassword, "135790", CancellationToken.None);
        var right = await api.VerifyAppLockAsync("135790", CancellationToken.None);
        // A wrong PIN still returns a value, with Unlocked false and a reason key.
        var wrong = await api.VerifyAppLockAsync("999999", CancellationToken.None);
        var removed = await api.RemoveAppLockAsync(StandInHost.MeeraPassword, CancellationToken.None);

        Assert.True(saved.Value!.Enabled);
        Assert.True(right.Value!.Unlocked);
        Assert.Equal((false, "app-lock.pin-incorrect"), (wrong.Value!.Unlocked, wrong.Value.Reason));
        Assert.False(removed.Value!.Enabled);
        Assert.False((await api.ReadAppLockAsync(CancellationToken.None)).Value!.Enabled);
    }

    [Fact]
    public async Task The_email_code_is_switched_on_and_off_with_the_password()
    {
        var api = await host.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword);

        var on = await api.UpdateEmailOtpAsync(true, StandInHost.AshaPassword, CancellationToken.None);
        // A separate signed-out client shows the effect. The code is turned off afterwards, since
        // the fixture's SignInAsync throws when sign-in returns no token.
        var challenged = await host.Connect().Api.SignInAsync(StandInHost.Asha, StandInHost.AshaPassword, CancellationToken.None);
        var off = await api.UpdateEmailOtpAsync(false, StandInHost.AshaPassword, CancellationToken.None);

        Assert.True(on.Value!.OtpEnabled);
        Assert.Equal(["email"], challenged.Challenge!.Methods);
        Assert.False(off.Value!.OtpEnabled);
        Assert.False((await api.OwnSecurityAsync(CancellationToken.None)).Value!.OtpEnabled);
    }
}
