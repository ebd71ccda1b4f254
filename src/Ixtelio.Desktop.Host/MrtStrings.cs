/*
 * Looks up localized phrases through the platform resource manager and keeps a lookup context
 * whose language qualifier is either en or hi. Get tries the product map, then the host map, and
 * falls back to the key. Format builds on Get. SetLanguage changes only the context's qualifier
 * and raises LanguageChanged, so callers must fetch phrases again afterwards.
 */
using System;
using System.Globalization;
using Microsoft.Windows.ApplicationModel.Resources;
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Desktop.Host;

/// <summary>The phrases the product's own code shows, over the host's resource map.</summary>
/// <remarks>
/// A key is searched under <c>Resources/</c> first and then under the host's own map; where
/// neither carries a non-empty value, the key itself is returned.
/// </remarks>
public sealed class MrtStrings : IIxtelioStrings
{
	private readonly string _localMap;
	private readonly ResourceManager _manager;
	private readonly ResourceContext _context;
	private bool _ready;
	private string _language = "en";

	/// <summary>Builds the lookup over the product's map and the host's own.</summary>
	/// <param name="priFileName">The product's resource file (.pri), indexed with the application.</param>
	/// <param name="localResourceMap">The host's own map.</param>
	public MrtStrings(string priFileName, string localResourceMap)
	{
		_localMap = localResourceMap;
		_manager = new ResourceManager(priFileName);
		_context = _manager.CreateResourceContext();
		// The context starts in English before any SetLanguage call.
		_context.QualifierValues["Language"] = _language;
		_ready = true;
	}

	/// <summary>The active language.</summary>
	public string Language
	{
		get
		{
			return _language;
		}
	}

	/// <summary>Raised after the active language changes.</summary>
	public event EventHandler? LanguageChanged;

	/// <summary>The value for a key, or the key itself where no map carries it.</summary>
	/// <param name="key">The resource name.</param>
	public string Get(string key)
	{
		// Order matters: Resources/key is tried first, so a product value hides a host value with
		// the same name.
		foreach (string candidate in new[] { "Resources/" + key, _localMap + "/" + key })
		{
			ResourceCandidate? match = _manager.MainResourceMap.TryGetValue(candidate, _context);
			string? value = match?.ValueAsString;

			// An empty value counts as missing, so the search moves on to the next map and finally
			// to the key.
			if (value is { Length: > 0 })
			{
				return value;
			}
		}

		return key;
	}

	/// <summary>A formatted value; the key on an unknown key.</summary>
	/// <param name="key">The resource name.</param>
	/// <param name="arguments">The format arguments.</param>
	public string Format(string key, params object?[] arguments)
	{
		string value = Get(key);

		// A missing key comes back unformatted, so the arguments are ignored; with value "Hello
		// {0}" and argument "A", the result is "Hello A".
		if (value == key)
		{
			return key;
		}

		return string.Format(CultureInfo.CurrentCulture, value, arguments);
	}

	/// <summary>Moves the map to another language.</summary>
	/// <param name="language">The portable language token.</param>
	public void SetLanguage(string language)
	{
		// Only hi, matched case-insensitively, is kept; "HI" becomes "hi", while "fr", an empty
		// string or any other token falls back to "en".
		string active = string.Equals(language, "hi", StringComparison.OrdinalIgnoreCase)
			? "hi"
			: "en";

		// Setting the language that is already active does nothing, so LanguageChanged fires only
		// on a real change.
		if (_ready && active == _language)
		{
			return;
		}

		// Only the language qualifier of the lookup context moves.
		_language = active;
		_context.QualifierValues["Language"] = active;
		LanguageChanged?.Invoke(this, EventArgs.Empty);
	}
}
