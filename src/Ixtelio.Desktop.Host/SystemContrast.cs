/*
 * Tracks one window's system theme settings and exposes whether high contrast is on. Every
 * settings change is passed on as a plain Changed event, and readers must then query
 * IsHighContrast again.
 */
using System;
using Microsoft.UI;
using Microsoft.UI.System;

namespace Ixtelio.Desktop.Host;

/// <summary>Whether the system runs high contrast, as the portable core needs to know.</summary>
/// <remarks>
/// Read from the windowing subsystem's theme settings for one window.
/// </remarks>
public sealed class SystemContrast
{
	private readonly ThemeSettings _settings;

	/// <summary>Creates a tracker for one window.</summary>
	/// <param name="windowId">The window's identity.</param>
	public SystemContrast(WindowId windowId)
	{
		// The settings object is tied to the given window's identity; it is created once and kept
		// for the tracker's lifetime.
		_settings = ThemeSettings.CreateForWindowId(windowId);
		_settings.Changed += OnChanged;
	}

	/// <summary>Whether high contrast is on.</summary>
	public bool IsHighContrast
	{
		get
		{
			// Read live on each access, so the value is always current and nothing is cached.
			return _settings.HighContrast;
		}
	}

	/// <summary>Raised when the system theme settings change.</summary>
	public event EventHandler? Changed;

	private void OnChanged(ThemeSettings sender, object args)
	{
		// Raised for any theme settings change, not only contrast, with this tracker as sender and
		// empty arguments.
		Changed?.Invoke(this, EventArgs.Empty);
	}
}
