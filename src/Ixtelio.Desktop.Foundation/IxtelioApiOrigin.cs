using System.Reflection;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The platform origin the client talks to, read from the program assembly's <c>IxtelioOrigin</c> metadata (the
/// build property of the same name). It is never guessed: a missing or invalid value is refused.
/// </summary>
public static class IxtelioApiOrigin
{
    /// <summary>The assembly metadata key the build sets.</summary>
    public const string MetadataKey = "IxtelioOrigin";

    /// <summary>
    /// The absolute http or https origin named by <paramref name="app"/>'s metadata, its path ending in a slash so
    /// relative routes resolve beneath it.
    /// </summary>
    /// <exception cref="IxtelioOriginException">The metadata is missing, blank or not a usable origin.</exception>
    public static Uri Resolve(Assembly app)
    {
        ArgumentNullException.ThrowIfNull(app);

        var value = app.GetCustomAttributes<AssemblyMetadataAttribute>()
            .FirstOrDefault(attribute => attribute.Key == MetadataKey)?.Value;

        if (string.IsNullOrWhiteSpace(value))
        {
            throw new IxtelioOriginException($"The assembly {app.GetName().Name} names no {MetadataKey}.");
        }

        // Only a plain absolute web origin: no credentials, query or fragment to carry onto every route.
        if (!Uri.TryCreate(value.Trim(), UriKind.Absolute, out var origin)
            || (origin.Scheme != Uri.UriSchemeHttp && origin.Scheme != Uri.UriSchemeHttps)
            || origin.UserInfo.Length > 0 || origin.Query.Length > 0 || origin.Fragment.Length > 0)
        {
            throw new IxtelioOriginException($"The {MetadataKey} '{value}' is not an http or https origin.");
        }

        return origin.AbsolutePath.EndsWith('/') ? origin : new Uri(origin.AbsoluteUri + "/");
    }
}

/// <summary>
/// The origin was refused: the program must not start against a guessed host.
/// </summary>
public sealed class IxtelioOriginException(string message) : Exception(message);
