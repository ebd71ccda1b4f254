/*
 * Says to lock only when enabled, deactivated, grace positive, and at least grace seconds have
 * passed, e.g. 30 seconds exactly.
 */
namespace Ixtelio.Surveillance.Desktop;

public static class AppLockGrace
{
   public static bool ShouldLock(bool enabled, DateTime? deactivatedAtUtc, DateTime nowUtc, int graceSeconds)
   {
      if (enabled && deactivatedAtUtc is { } deactivatedAt && graceSeconds > 0)
         return nowUtc - deactivatedAt >= TimeSpan.FromSeconds(graceSeconds);

      return false;
   }
}
