/*
 * Covers two resolutions. One reads the API origin from an assembly's metadata; the other builds a
 * tenant palette that keeps only colour pairs with enough contrast. WithOrigin defines an empty
 * in-memory assembly per case, with or without an IxtelioOrigin metadata attribute, so Resolve
 * sees exactly the metadata under test. Brand tokens go in as a dictionary, and the palette's
 * resolved colours are compared with parsed expected colours.
 */
using System.Reflection;
using System.Reflection.Emit;
using Ixtelio.Desktop.Foundation;
using Xunit;

namespace Ixtelio.Tests.Foundation;

public class OriginAndColourTests
{
    private static Assembly WithOrigin(string? origin)
    {
        // A fresh name on each call keeps every dynamic assembly distinct.
        var name = new AssemblyName("Origin" + Guid.NewGuid().ToString("N"));
        var metadata = origin is null
            ? Array.Empty<CustomAttributeBuilder>()
            : [new CustomAttributeBuilder(
                typeof(AssemblyMetadataAttribute).GetConstructor([typeof(string), typeof(string)])!,
                ["IxtelioOrigin", origin])];
        return AssemblyBuilder.DefineDynamicAssembly(name, AssemblyBuilderAccess.Run, metadata);
    }

    [Theory]
    [InlineData("http://127.0.0.1:5080/", "http://127.0.0.1:5080/")]
    [InlineData("https://ixtelio.example/tenant", "https://ixtelio.example/tenant/")]
    public void TheOriginComesFromTheProgramsMetadata(string value, string expected)
    {
        // A path without a trailing slash gets one, as the second row shows.
        Assert.Equal(new Uri(expected), IxtelioApiOrigin.Resolve(WithOrigin(value)));
    }

    /// <summary>
    /// Refused cases: no attribute, a blank value, no scheme, a non-web scheme such as ftp, and a
    /// query string.
    /// </summary>
    [Theory]
    [InlineData(null)]
    [InlineData(" ")]
    [InlineData("127.0.0.1:5080")]
    [InlineData("ftp://127.0.0.1/")]
    [InlineData("http://127.0.0.1:5080/?tenant=a")]
    public void AMissingOrInvalidOriginIsRefusedNotGuessed(string? value)
    {
        Assert.Throws<IxtelioOriginException>(() => IxtelioApiOrigin.Resolve(WithOrigin(value)));
    }

    [Theory]
    // No surface pair: the primary's label is white, or near-black where white does not read.
    [InlineData("#003366", null, null, "#FFFFFF", null)]
    [InlineData("#FFFF00", null, null, "#04121B", null)]
    // The tenant's own text is preferred on the primary when it reads there.
    [InlineData("#003366", "#101010", "#FFEECC", "#FFEECC", "#101010")]
    // Grey text on white: #767676 clears AA (4.54), #777777 does not (4.48), so that pair stays the default.
    [InlineData("#003366", "#FFFFFF", "#767676", "#FFFFFF", "#FFFFFF")]
    [InlineData("#003366", "#FFFFFF", "#777777", "#FFFFFF", null)]
    public void TheBrandKeepsOnlyColoursThatReadOnWhatTheySitOn(
        string primary, string? surface, string? onSurface, string onPrimary, string? keptSurface)
    {
        // Absent surface tokens are dropped from the map rather than passed as null. The palette
        // may be null, which the null-conditional assertions compare against the expected values.
        var palette = TenantBrand.Resolve(null, null, new Dictionary<string, string?>
            {
                [TenantBrand.PrimaryToken] = primary,
                [TenantBrand.SurfaceToken] = surface,
                [TenantBrand.OnSurfaceToken] = onSurface,
            }.Where(pair => pair.Value is not null).ToDictionary(pair => pair.Key, pair => pair.Value!))
            .Palette();

        Assert.Equal(IxtelioColour.Parse(onPrimary), palette?.OnPrimary);
        // A null expected surface means the surface pair was not kept.
        Assert.Equal(IxtelioColour.Parse(keptSurface), palette?.Surface);
    }
}
