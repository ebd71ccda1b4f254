namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The colours a tenant's brand turns the interface into, reduced to the values a page, a button, and the
/// window's own chrome are painted with.
/// </summary>
/// <remarks>
/// Every property is independently optional and every absent one falls back to the platform default, so a tenant
/// that set a single colour restyles one value and an unrestyled one changes nothing. <c>null</c> is never a
/// trap: it means "the default applies", not "no colour".
/// </remarks>
public sealed record TenantPalette(
    uint? Primary, uint? OnPrimary, uint? Accent,
    uint? Surface, uint? OnSurface, uint? SurfaceSunken,
    uint? TextSecondary, uint? TextMuted, uint? LineSubtle, uint? LineStrong,
    uint? PrimaryQuiet, bool? LightSurface);
