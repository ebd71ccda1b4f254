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
