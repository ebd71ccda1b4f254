/*
 * Builds ms-appx package URIs for the logo image and for named SVG icons under Assets/Icons.
 */
using System;

namespace Ixtelio.Desktop.Kit;

public static class IxtelioAsset
{
    public static Uri Mark { get; } = new("ms-appx:///Assets/pelnovel-logo.png");

    public static Uri Icon(string fileName)
    {
        if (fileName.Length == 0 || fileName.Contains('/') || fileName.Contains('\\'))
        {
            throw new ArgumentException("An icon asset is a file name, not a path.", nameof(fileName));
        }

        return new Uri("ms-appx:///Assets/Icons/" + fileName + ".svg");
    }
}
