namespace Ixtelio.Shared.Kernel;

/// <summary>
/// The one clock the product reads the current time from, so every stamp it writes and every
/// age it judges comes from the same place.
/// </summary>
public static class IxtelioDateTime
{
    /// <summary>The current time, in UTC.</summary>
    public static DateTime UtcNow() => DateTime.UtcNow;
}
