namespace Ixtelio.Desktop.Foundation;

public enum IxtelioListDirection
{
    Forward,
    Backward,
}

public enum IxtelioListEntry
{
    None,
    Row,
    Search,
    Retry,
}

/// <summary>
/// Keys a list reacts to; Other stands for every key not named here.
/// </summary>
public enum IxtelioListKey
{
    Other,
    Tab,
    ShiftTab,
    Down,
    Up,
    Enter,
    Space,
}

public enum IxtelioListStep
{
    Platform,
    Move,
}

/// <summary>
/// Where a keystroke takes the focus: <see cref="IxtelioListStep.Move"/> to the row at <see cref="Index"/>, or
/// <see cref="IxtelioListStep.Platform"/> to leave the key to the platform.
/// </summary>
public readonly record struct IxtelioListMove(IxtelioListStep Step, int Index);

/// <summary>
/// The pure half of a list's keyboard walk, so the choices are proven without a control.
/// </summary>
public static class IxtelioListWalk
{
    /// <summary>
    /// What takes the focus on entry: the first row, else the search box, else the retry action, else nothing.
    /// </summary>
    public static IxtelioListEntry Entry(bool hasRows, bool hasSearch, bool hasRetry)
    {
        return hasRows ? IxtelioListEntry.Row
            : hasSearch ? IxtelioListEntry.Search
            : hasRetry ? IxtelioListEntry.Retry
            : IxtelioListEntry.None;
    }

    /// <summary>
    /// Whether the key activates the focused row: Enter or Space.
    /// </summary>
    public static bool Activates(IxtelioListKey key)
    {
        return key is IxtelioListKey.Enter or IxtelioListKey.Space;
    }

    /// <summary>
    /// The way the key walks: Down and Tab forward, Up and Shift+Tab backward; null for every other key.
    /// </summary>
    public static IxtelioListDirection? Direction(IxtelioListKey key)
    {
        return key switch
        {
            IxtelioListKey.Down or IxtelioListKey.Tab => IxtelioListDirection.Forward,
            IxtelioListKey.Up or IxtelioListKey.ShiftTab => IxtelioListDirection.Backward,
            _ => null,
        };
    }

    /// <summary>
    /// The next row from <paramref name="focused"/>, starting within the realized rows
    /// (<paramref name="firstRealized"/>..<paramref name="lastRealized"/>, -1 when none); past the first or the last
    /// row the key is left to the platform.
    /// </summary>
    public static IxtelioListMove Next(int focused, int firstRealized, int lastRealized, int count, IxtelioListDirection direction)
    {
        // A focus outside what has containers starts from the nearest realized row.
        var from = firstRealized < 0 ? focused : Math.Clamp(focused, firstRealized, Math.Max(firstRealized, lastRealized));
        var target = direction == IxtelioListDirection.Forward ? from + 1 : from - 1;

        return target < 0 || target >= count
            ? new IxtelioListMove(IxtelioListStep.Platform, focused)
            : new IxtelioListMove(IxtelioListStep.Move, target);
    }
}
