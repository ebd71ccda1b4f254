/*
 * Enums shared across the kit: pill tones, state-view phases and resting or raised elevation.
 */
namespace Ixtelio.Desktop.Kit;

public enum IxtelioTone
{
    Ok,
    Warn,
    Bad,
    Info,
    Quiet,
}

public enum IxtelioStateKind
{
    Loading,
    Empty,
    Error,
    Offline,
}

public enum IxtelioElevation
{
    Resting,
    Raised,
}
