/*
 * Shortens or removes animation time based on the OS animation switch and a fixed cap, and
 * supplies the shared easing curve. Reduced reads UISettings. Duration turns a requested length
 * into the length actually used. Token runs a named duration token through that same path.
 */
using System;
using Microsoft.UI.Xaml.Media.Animation;
using Windows.UI.ViewManagement;

namespace Ixtelio.Desktop.Kit;

/// <summary>
/// Motion parity with the product: duration caps and the Reduced gate.
/// </summary>
public static class IxtelioMotion
{
    public const int MaxMilliseconds = 400;
    public const int LoadingLoopMilliseconds = 900;

    /// <summary>
    /// The OS animation switch as the user set it.
    /// </summary>
    private static readonly Lazy<UISettings> Settings = new(() => new UISettings());

    public static bool Reduced
    {
        get
        {
            // The UISettings instance is created once, on first use, but AnimationsEnabled is read
            // on every call. If reading it throws, animations count as enabled, except that
            // OutOfMemoryException still propagates.
            try { return !Settings.Value.AnimationsEnabled; }
            catch (Exception ex) when (ex is not OutOfMemoryException) { return false; }
        }
    }

    public static TimeSpan Duration(TimeSpan requested) => Duration(requested, Reduced);

    /// <summary>
    /// The duration a transition actually gets: zero under the OS animation switch or a
    /// non-positive request (immediate, no waiting), otherwise capped at
    /// <see cref="MaxMilliseconds"/>. Pure.
    /// </summary>
    public static TimeSpan Duration(TimeSpan requested, bool reduced)
    {
        if (reduced || requested <= TimeSpan.Zero)
        {
            return TimeSpan.Zero;
        }

        TimeSpan cap = TimeSpan.FromMilliseconds(MaxMilliseconds);
        // Example: 250 ms passes through unchanged, while 600 ms becomes 400 ms.
        return requested < cap ? requested : cap;
    }

    /// <summary>
    /// A brand motion token (<c>BrandMotionDurationXxxMs</c>) resolved to the duration a
    /// transition actually gets - zero under Reduced, otherwise the token's own length up to
    /// the cap.
    /// </summary>
    public static TimeSpan Token(string tokenKey) =>
        Duration(TimeSpan.FromMilliseconds(IxtelioToken.IntValue(tokenKey)));

    /// <summary>
    /// The product's motion curve: a cubic ease-out.
    /// </summary>
    public static EasingFunctionBase Ease() => new CubicEase { EasingMode = EasingMode.EaseOut };
}
