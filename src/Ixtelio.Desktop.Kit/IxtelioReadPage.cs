/*
 * Gives XAML pages a ReadState and exposes its state as settable field-style properties. Each
 * assignment is turned into a ReadState transition. Only _staleShown is stored on the page itself.
 */
using System;
using Microsoft.UI.Xaml.Controls;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Kit;

/// <summary>
/// The read-page state base. <see cref="ReadState"/> owns the read/render state machine and
/// these forwarders keep the field-style names pages use for it.
/// _staleShown stays a page-owned bit.
/// </summary>
public class IxtelioReadPage : Page
{
    protected ReadState Read { get; } = new();

    /// <summary>
    /// Writes here act as commands, not stored values. True calls Begin or Running, and false calls
    /// Reset or Cancelled.
    /// </summary>
    protected bool _loadedOnce { get => Read.Started; set { if (value) Read.Begin(); else Read.Reset(); } }
    protected bool _busy { get => Read.Busy; set { if (value) Read.Running(); else Read.Cancelled(); } }
    /// <summary>
    /// Clearing the failure counts as success. It keeps the existing confirmed time, or uses the
    /// current UTC time if there is none.
    /// </summary>
    protected ApiFailure? _failure { get => Read.Failure; set { if (value is null) Read.Succeeded(Read.ConfirmedUtc ?? Ixtelio.Shared.Kernel.IxtelioDateTime.UtcNow()); else Read.Failed(value); } }
    protected ApiFailureKind? _failureKind { get => Read.Failure?.Kind; set => ApplyFailureKind(value); }
    protected string? _failureMessage { get => Read.Failure?.Message; set => ApplyFailureMessage(value); }
    protected DateTime? _lastConfirmedUtc { get => Read.ConfirmedUtc; set => ApplyConfirmed(value); }
    protected DateTime? _confirmedUtc { get => Read.ConfirmedUtc; set => ApplyConfirmed(value); }
    protected bool _staleShown { get; set; }

    private void ApplyFailureKind(ApiFailureKind? kind)
    {
        if (kind is null) { Read.Succeeded(Read.ConfirmedUtc ?? Ixtelio.Shared.Kernel.IxtelioDateTime.UtcNow()); return; }
        // Setting only a kind builds a new failure that keeps the previous message and passes null
        // for the other arguments.
        Read.Failed(new ApiFailure(kind.Value, null, Read.Failure?.Message, null, null));
    }

    private void ApplyFailureMessage(string? message)
    {
        ApiFailure? failure = Read.Failure;
        // Setting a message while no failure is held does nothing.
        if (failure is not null)
        {
            Read.Failed(failure with { Message = message });
        }
    }

    private void ApplyConfirmed(DateTime? value)
    {
        // Assigning null to either confirmed-time property is ignored. A value records success at
        // that time.
        if (value is null) return;
        Read.Succeeded(value.Value);
    }
}
