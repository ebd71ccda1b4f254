/*
 * Forwards XAML binding and resource-reference failures to the diagnostics sink as framework
 * warnings. The constructor turns on both kinds of tracing in the application's debug settings and
 * subscribes to them. Without a current application it logs a single operational line and stays
 * inert. Each failure's event name and message are shaped by WinUiWarningShape before being
 * written. Dispose removes both handlers.
 */
using System;
using Microsoft.UI.Xaml;
using Ixtelio.Desktop.Diagnostics;
using Windows.Foundation;

namespace Ixtelio.Desktop.Host;

/// <summary>Subscription to XAML binding and resource-reference diagnostics.</summary>
public sealed class DiagnosticsWarnings : IDisposable
{
    private readonly DesktopDiagnostics _diagnostics;
    private readonly DebugSettings? _settings;

    /// <summary>Subscribes to the host's own XAML diagnostics.</summary>
    /// <param name="diagnostics">The sink the warnings are written to.</param>
    /// <remarks>
    /// Binding and resource-reference tracing are enabled here. A null
    /// <c>Application.Current</c> leaves subscription unavailable; that is reported as one
    /// operational line.
    /// </remarks>
    public DiagnosticsWarnings(DesktopDiagnostics diagnostics)
    {
        ArgumentNullException.ThrowIfNull(diagnostics);
        _diagnostics = diagnostics;
        // Application.Current can be null, for example when this runs before the application
        // object exists; then no debug settings are available.
        _settings = Application.Current?.DebugSettings;

        if (_settings is null)
        {
            _diagnostics.Operational("xaml.tracing.unavailable");
            return;
        }

        // The failure events are raised only while the matching tracing flags are on, so both are
        // set before subscribing.
        _settings.IsBindingTracingEnabled = true;
        _settings.IsXamlResourceReferenceTracingEnabled = true;
        _settings.BindingFailed += OnBindingFailed;
        _settings.XamlResourceReferenceFailed += OnResourceReferenceFailed;
    }

    /// <summary>Releases every subscription.</summary>
    public void Dispose()
    {
        // When construction found no settings there is nothing to remove, matching the inert path
        // in the constructor.
        if (_settings is null)
        {
            return;
        }

        _settings.BindingFailed -= OnBindingFailed;
        _settings.XamlResourceReferenceFailed -= OnResourceReferenceFailed;
    }

    private void OnBindingFailed(object sender, BindingFailedEventArgs args)
    {
        Write("BindingFailed", args.Message);
    }

    private void OnResourceReferenceFailed(object sender, XamlResourceReferenceFailedEventArgs args)
    {
        Write("XamlResourceReferenceFailed", args.Message);
    }

    private void Write(string eventName, string detail)
    {
        // The shared type decides the warning's shape; the host only writes it.
        (string reason, (string Name, string Value)[] fields) =
            WinUiWarningShape.For(eventName, detail);

        // Every binding or resource failure goes to the same sink call; the two kinds differ only
        // in the event name passed to the shaper.
        _diagnostics.FrameworkWarning(reason, fields);
    }
}
