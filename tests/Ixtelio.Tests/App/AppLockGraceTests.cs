using Ixtelio.Surveillance.Desktop;
using Xunit;

namespace Ixtelio.Tests.App;

/// <summary>The lock check App runs on every window activation (App.OnWindowActivated).</summary>
public class AppLockGraceTests
{
    private static readonly DateTime Away = new(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);

    [Theory]
    [InlineData(true, 300, 300, true)]    // the bound is inclusive
    [InlineData(true, 299, 300, false)]   // back within the grace
    [InlineData(false, 900, 300, false)]  // the lock is off
    [InlineData(true, 900, 0, false)]     // a zero grace never locks
    public void LocksOnlyOnceTheGraceHasPassed(bool enabled, int secondsAway, int grace, bool locks)
        => Assert.Equal(locks, AppLockGrace.ShouldLock(enabled, Away, Away.AddSeconds(secondsAway), grace));

    [Fact]
    public void NoDeactivationSeenNeverLocks()
        => Assert.False(AppLockGrace.ShouldLock(true, null, Away, 300));
}
