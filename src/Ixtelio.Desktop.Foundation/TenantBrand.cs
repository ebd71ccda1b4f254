using System.Globalization;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The usable part of the tenant brand the platform returns for a sign-in, and the rules that decide which of it
/// is usable at all.
/// </summary>
/// <remarks>
/// <para>
/// The logo is honoured only when it has a chance of rendering: an https URL, or a host-relative path
/// (<c>/...</c>, not protocol-relative). Anything else - a Windows path, another scheme, a corrupt row - is
/// discarded here rather than left to fail as a broken-image placeholder.
/// </para>
/// <para>
/// Any colour value that does not parse is dropped rather than forwarded; whatever is absent or invalid simply
/// stays the platform default, since the chrome must never go blank or inaccessible.
/// </para>
/// </remarks>
public sealed record TenantBrand(
    string? DisplayName, string? LogoPath, string? Primary, string? Accent, string? Surface, string? OnSurface)
{
    /// <summary>
    /// Every ASCII whitespace, punctuation or symbol character splits words, so "Peace-Hall" and
    /// "Peace &amp; Hall" both give "PH"; letters outside ASCII never split.
    /// </summary>
    private static char[] Separators { get; } = Enumerable.Range(0, 128)
        .Select(value => (char)value)
        .Where(character => char.IsWhiteSpace(character) || char.IsPunctuation(character) || char.IsSymbol(character))
        .ToArray();

    public const string PrimaryToken = "color.primary";
    public const string AccentToken = "color.accent";
    public const string SurfaceToken = "color.surface";
    public const string OnSurfaceToken = "color.onSurface";

    private const string OnPrimaryLight = "#FFFFFF";
    private const string OnPrimaryDark = "#04121B";

    /// <summary>The WCAG AA contrast a colour has to clear against what it sits on.</summary>
    private const double ReadableContrast = 4.5;

    /// <summary>The tenant's stored brand was unavailable, so every field is the platform default.</summary>
    public static TenantBrand None { get; } = new(null, null, null, null, null, null);

    /// <summary>Whether the tenant supplied anything of its own: a name, a logo or a colour.</summary>
    public bool HasIdentity => !string.IsNullOrWhiteSpace(DisplayName) || LogoPath is not null || HasPalette;

    /// <summary>Whether any of the four colour tokens survived.</summary>
    public bool HasPalette => Primary is not null || Accent is not null || Surface is not null || OnSurface is not null;

    /// <summary>
    /// Builds the usable brand from the wire values: a blank name, an unusable logo address and any colour that
    /// does not parse are dropped. <paramref name="colours"/> is looked up by the exact keys the platform uses.
    /// </summary>
    public static TenantBrand Resolve(
        string? displayName, string? logoPath, IReadOnlyDictionary<string, string>? colours)
    {
        // A missing colour map is treated as empty, so every colour stays the platform default.
        colours ??= new Dictionary<string, string>(StringComparer.Ordinal);

        // A name is trimmed but otherwise kept as the tenant wrote it.
        return new TenantBrand(
            string.IsNullOrWhiteSpace(displayName) ? null : displayName.Trim(),
            ImageAddress(logoPath),
            ValidHex(colours.GetValueOrDefault(PrimaryToken)),
            ValidHex(colours.GetValueOrDefault(AccentToken)),
            ValidHex(colours.GetValueOrDefault(SurfaceToken)),
            ValidHex(colours.GetValueOrDefault(OnSurfaceToken)));
    }

    /// <summary>
    /// An address the interface can actually show: an https URL (a platform-stored object URL) or a path from the
    /// origin root (a file the platform shipped). Protocol-relative <c>//host</c> is refused - it would load from
    /// another host - and whitespace or control characters rule out a value whose parse differs from what it
    /// looks like.
    /// </summary>
    public static string? ImageAddress(string? value)
    {
        var cleaned = value?.Trim();
        // Any inner space or control character refuses the whole value, not just trims it; an
        // empty or all-blank value is refused too.
        if (string.IsNullOrEmpty(cleaned) || cleaned.Any(character => char.IsWhiteSpace(character) || char.IsControl(character)))
            return null;

        var https = cleaned.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        // A single leading slash is host-relative; "//" would name another host and is refused.
        var rooted = cleaned[0] == '/' && !cleaned.StartsWith("//", StringComparison.Ordinal);

        return https || rooted ? cleaned : null;
    }

    /// <summary>
    /// The two-letter monogram a tenant without a logo is shown under: the first letters of up to two words -
    /// "Peace Hall" becomes "PH" - of the tenant's name, falling back to <paramref name="fallback"/> when there is
    /// no name.
    /// </summary>
    public string Initials(string fallback)
    {
        // A name of only whitespace falls back to the fallback, which is trimmed the same way.
        var name = string.IsNullOrWhiteSpace(DisplayName) ? fallback.Trim() : DisplayName.Trim();

        // An empty name and fallback both yield "?" rather than an empty monogram.
        if (name.Length == 0) return "?";

        var initials = name
            .Split(Separators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Take(2)
            .Where(word => word.Length > 0)
            .Select(word => char.ToUpperInvariant(word[0]))
            .ToArray();

        // A name made only of separators, such as "--", splits into nothing and also yields "?".
        return initials.Length == 0 ? "?" : new string(initials);
    }

    /// <summary>
    /// The stored logo as an absolute URI: an https address as it stands, a host-relative path resolved against
    /// <paramref name="origin"/>. Null when there is no usable logo, when a host-relative path has no origin to
    /// resolve against, or when the address does not resolve at all; either way the caller shows the platform
    /// glyph.
    /// </summary>
    public Uri? LogoUri(Uri? origin)
    {
        // The logo is checked again here, so a record built directly rather than through Resolve
        // still cannot yield an unusable address.
        var address = ImageAddress(LogoPath);
        if (address is null) return null;

        // A rooted path lands on the origin's root whatever path the origin carries.
        return Uri.TryCreate(origin, address, out var absolute) ? absolute : null;
    }

    /// <summary>
    /// The tenant's colours as a <see cref="TenantPalette"/>, with the derived surfaces mixed from a readable
    /// surface and text pair, or null when the tenant gave no colour at all.
    /// </summary>
    public TenantPalette? Palette()
    {
        // Each field is parsed again, so a record built directly with a value that does not parse
        // treats that colour as absent.
        var primary = IxtelioColour.Parse(Primary);
        var accent = IxtelioColour.Parse(Accent);
        var surface = IxtelioColour.Parse(Surface);
        var onSurface = IxtelioColour.Parse(OnSurface);

        // No colours at all is no restyle (a logo alone is still a valid brand).
        if (primary is null && accent is null && surface is null && onSurface is null) return null;

        // Type sits on the surface, so the tenant's surface and text are taken only as a pair, and only when the
        // text clears WCAG AA there; otherwise both stay the platform default.
        (uint Surface, uint Text)? onSurfaces =
            surface is { } s && onSurface is { } o && IxtelioColour.Contrast(o, s) >= ReadableContrast
                ? (s, o)
                : null;

        // The label on the primary is chosen from the tenant's text colour, white and near-black.
        uint? onPrimary = primary is { } labelGround
            ? IxtelioColour.ReadableOn(
                labelGround,
                new uint?[] { onSurfaces?.Text, IxtelioColour.Parse(OnPrimaryLight), IxtelioColour.Parse(OnPrimaryDark) }
                    .OfType<uint>(),
                ReadableContrast)
            : null;

        // Each derived tone needs the surface and text pair; when the pair fails AA, all of them
        // stay null together, so default and tenant tones never mix.
        return new TenantPalette(
            Primary: primary,
            OnPrimary: onPrimary,
            Accent: accent,

            Surface: onSurfaces?.Surface,
            OnSurface: onSurfaces?.Text,
            SurfaceSunken: onSurfaces is { Surface: var onSurfaceSurface }
                ? IxtelioColour.Mix(onSurfaceSurface, 0xFF000000, 94)
                : null,

            // Secondary text, muted text and lines are the tenant's text mixed into its own surface.
            TextSecondary: onSurfaces is { Text: var text, Surface: var textSurface }
                ? IxtelioColour.Mix(text, textSurface, 72)
                : null,
            TextMuted: onSurfaces is { Text: var mutedText, Surface: var mutedSurface }
                ? IxtelioColour.Mix(mutedText, mutedSurface, 55)
                : null,
            LineSubtle: onSurfaces is { Text: var lineText, Surface: var lineSurface }
                ? IxtelioColour.Mix(lineText, lineSurface, 16)
                : null,
            LineStrong: onSurfaces is { Text: var strongText, Surface: var strongSurface }
                ? IxtelioColour.Mix(strongText, strongSurface, 30)
                : null,

            // The primary mixed into the surface, kept only where the tenant's text still reads on it.
            PrimaryQuiet: primary is { } brand && onSurfaces is { } quietGround
                ? Quiet(IxtelioColour.Mix(brand, quietGround.Surface, 18), quietGround.Text)
                : null,

            LightSurface: onSurfaces is not null ? IxtelioColour.IsLight(onSurfaces.Value.Surface) : null);
    }

    /// <summary>A quiet tone is passed through only when the text on the surface still clears AA on it.</summary>
    private static uint? Quiet(uint quiet, uint onSurface) =>
        IxtelioColour.Contrast(onSurface, quiet) >= ReadableContrast ? quiet : null;

    /// <summary>A colour that parses, folded to the lowercase six-digit form, or null.</summary>
    private static string? ValidHex(string? value) =>
        IxtelioColour.Parse(value) is { } number ? "#" + (number & 0xFFFFFF).ToString("x6", CultureInfo.InvariantCulture) : null;
}
