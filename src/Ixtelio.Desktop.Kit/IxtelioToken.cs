using System;
using Microsoft.UI.Xaml;

namespace Ixtelio.Desktop.Kit;

/// <summary>Reads a design token from the application resources.</summary>
public static class IxtelioToken
{
    /// <summary>The token as a logical-pixel length or a converter's
    /// multiplier.</summary>
    public static double Value(string key)
    {
        // The type must be exactly double: a resource stored as an int, or not there at all, fails
        // the pattern and throws rather than converting.
        return Application.Current.Resources[key] is double value
            ? value
            : throw new InvalidOperationException(
                $"The design token {key} is not a number in the application resources.");
    }

    /// <summary>The token as a whole number.</summary>
    public static int IntValue(string key)
    {
        // Only a boxed int matches, so a token declared as a double throws here instead of being
        // truncated.
        return Application.Current.Resources[key] is int value
            ? value
            : throw new InvalidOperationException(
                $"The design token {key} is not a whole number in the application resources.");
    }
}
