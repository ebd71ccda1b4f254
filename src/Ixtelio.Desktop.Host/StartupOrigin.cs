/*
 * Resolves the server origin at startup and turns a refused origin into a recorded, terminal
 * failure. Only IxtelioOriginException is handled; any other exception passes up without being
 * recorded and without stopping diagnostics.
 */
using System;
using System.Reflection;
using Ixtelio.Desktop.Diagnostics;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Host;

/// <summary>
/// Resolves the API origin the host will serve the client from, before any window exists.
/// </summary>
/// <remarks>
/// The host never falls back: with no valid origin it does not guess one. It records one
/// operational fact per refusal, stops the diagnostics sink and rethrows the refusal.
/// </remarks>
public static class StartupOrigin
{
    /// <summary>Resolves and returns the origin, or records the refusal and rethrows it.</summary>
    /// <param name="app">The application assembly whose origin metadata is consulted.</param>
    /// <param name="diagnostics">The process-lifetime diagnostics sink.</param>
    /// <returns>The validated origin.</returns>
    public static Uri Resolve(Assembly app, DesktopDiagnostics diagnostics)
    {
        ArgumentNullException.ThrowIfNull(app);
        ArgumentNullException.ThrowIfNull(diagnostics);

        try
        {
            return IxtelioApiOrigin.Resolve(app);
        }
        catch (IxtelioOriginException exception)
        {
            // The refusal is recorded once under one fixed reason, together with the exception,
            // before anything else runs.
            diagnostics.Fault("configuration.origin.refused", exception);
            // The sink is stopped here because the rethrow below ends startup, and no window will
            // exist to stop it later.
            diagnostics.Stop();
            // A bare throw rethrows the same exception with its original stack trace, so the
            // caller sees the resolver's refusal unchanged.
            throw;
        }
    }
}
