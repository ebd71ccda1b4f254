using System.Globalization;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// Colour arithmetic for tenant brands: colours are opaque <c>0xAARRGGBB</c> numbers, compared by the WCAG 2
/// contrast ratio.
/// </summary>
public static class IxtelioColour
{
    private const uint Black = 0xFF000000;
    private const uint White = 0xFFFFFFFF;

    /// <summary>
    /// A <c>#RRGGBB</c> or <c>#RGB</c> value as an opaque colour, or null when it does not parse.
    /// </summary>
    public static uint? Parse(string? value)
    {
        var hex = value?.Trim();
        if (hex is not { Length: 4 or 7 } || hex[0] != '#' || !hex.Skip(1).All(char.IsAsciiHexDigit))
        {
            return null;
        }

        // #abc is short for #aabbcc.
        var digits = hex.Length == 4 ? string.Concat(hex.Skip(1).Select(digit => new string(digit, 2))) : hex[1..];
        return 0xFF000000 | uint.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The WCAG contrast ratio of <paramref name="foreground"/> on <paramref name="background"/>, from 1 to 21.
    /// </summary>
    public static double Contrast(uint foreground, uint background)
    {
        var a = Luminance(foreground);
        var b = Luminance(background);
        return (Math.Max(a, b) + 0.05) / (Math.Min(a, b) + 0.05);
    }

    /// <summary>
    /// The first of <paramref name="candidates"/> that reaches <paramref name="minimum"/> contrast on
    /// <paramref name="ground"/>; when none does, the one that comes closest; null when there are none.
    /// </summary>
    public static uint? ReadableOn(uint ground, IEnumerable<uint> candidates, double minimum)
    {
        uint? best = null;
        var bestContrast = 0.0;

        foreach (var candidate in candidates)
        {
            var contrast = Contrast(candidate, ground);
            if (contrast >= minimum)
            {
                return candidate;
            }

            if (contrast > bestContrast)
            {
                best = candidate;
                bestContrast = contrast;
            }
        }

        return best;
    }

    /// <summary>
    /// <paramref name="percentOfA"/> percent of <paramref name="a"/> mixed into <paramref name="b"/>, channel by
    /// channel.
    /// </summary>
    public static uint Mix(uint a, uint b, int percentOfA)
    {
        var weight = Math.Clamp(percentOfA, 0, 100) / 100.0;
        uint mixed = 0;

        for (var shift = 0; shift < 32; shift += 8)
        {
            var channel = Math.Round((((a >> shift) & 0xFF) * weight) + (((b >> shift) & 0xFF) * (1 - weight)));
            mixed |= (uint)channel << shift;
        }

        return mixed;
    }

    /// <summary>
    /// Whether dark text reads better on the colour than light text does.
    /// </summary>
    public static bool IsLight(uint colour)
    {
        return Contrast(Black, colour) > Contrast(White, colour);
    }

    /// <summary>
    /// The WCAG relative luminance of the colour's sRGB channels.
    /// </summary>
    private static double Luminance(uint colour)
    {
        static double Linear(uint channel)
        {
            var c = channel / 255.0;
            return c <= 0.03928 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        return (0.2126 * Linear((colour >> 16) & 0xFF))
            + (0.7152 * Linear((colour >> 8) & 0xFF))
            + (0.0722 * Linear(colour & 0xFF));
    }
}
