/*
 * Checks a KYC document's reported size, builds a local file name for it, and copies its media
 * stream into a temp folder. SaveAsync calls Name, and Name calls Extension, so the saved path is
 * the temp folder plus an eight-hex-digit id prefix, a filtered name and an extension. Refusal and
 * SaveAsync share MaximumBytes: Refusal checks the size the view reports, while SaveAsync checks
 * the bytes actually read.
 */
namespace Ixtelio.Surveillance.Desktop;

using Ixtelio.Desktop.Foundation;
using Ixtelio.Shared.Contracts.Surveillance;

public static class KycDocumentFile
{
    /// <summary>
    /// 10 MiB, that is 10 × 1024 × 1024 bytes.
    /// </summary>
    public const long MaximumBytes = 10485760;

    /// <summary>
    /// Returns null when the document may be opened, otherwise a string key; a size of zero or less
    /// is reported as empty before the upper bound is tested.
    /// </summary>
    public static string? Refusal(KycDocumentView document)
    {
        ArgumentNullException.ThrowIfNull(document);
        if (document.SizeBytes <= 0)
            return "local_kyc_document_empty";
        return document.SizeBytes <= MaximumBytes ? null : "local_kyc_document_too_large";
    }

    public static string Name(KycDocumentView document)
    {
        ArgumentNullException.ThrowIfNull(document);
        // Keeps only letters, digits, spaces, hyphens and underscores from the name without its
        // extension, then trims, so "Passport (scan).pdf" becomes "Passport scan".
        var name = new string(Path.GetFileNameWithoutExtension(document.FileName)
            .Where(character => char.IsLetterOrDigit(character) || character is ' ' or '-' or '_').ToArray())
            .Trim();
        if (name.Length == 0)
            name = "document";
        if (name.Length > 60)
            name = name[..60];
        // The "N" format gives 32 hex digits without hyphens, and the first eight prefix the name,
        // so documents that share a file name usually get different paths.
        return document.DocumentId.ToString("N", System.Globalization.CultureInfo.InvariantCulture)[..8] + "-" + name + Extension(document);
    }

    public static async Task<string> SaveAsync(IxtelioMediaResource resource, KycDocumentView document, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(resource);
        ArgumentNullException.ThrowIfNull(document);
        var folder = Path.Combine(Path.GetTempPath(), "Ixtelio", "kyc");
        _ = Directory.CreateDirectory(folder);
        var path = Path.Combine(folder, Name(document));
        using var stream = resource.Stream;
        using var bytes = new MemoryStream();
        var buffer = new Windows.Storage.Streams.Buffer(65_536);
        while (true)
        {
            buffer.Length = 0;
            var read = await stream.ReadAsync(buffer, buffer.Capacity, Windows.Storage.Streams.InputStreamOptions.None);
            if (read.Length == 0)
                break;
            var chunk = new byte[(int)read.Length];
            using var reader = Windows.Storage.Streams.DataReader.FromBuffer(read);
            reader.ReadBytes(chunk);
            await bytes.WriteAsync(chunk, cancellationToken);
            // The whole document is held in memory and the limit is checked after each chunk of up
            // to 64 KiB, so the exception fires before anything is written to disk.
            if (bytes.Length > MaximumBytes)
                throw new InvalidOperationException("The document is larger than this client opens.");
        }
        await File.WriteAllBytesAsync(path, bytes.ToArray(), cancellationToken);
        return path;
    }

    private static string Extension(KycDocumentView document)
    {
        // The content type, lowercased so the match ignores case, decides the extension before the
        // file name's own extension is considered.
        var extension = document.ContentType.ToLowerInvariant() switch
        {
            "application/pdf" => ".pdf",
            "image/jpeg" or "image/jpg" => ".jpg",
            "image/png" => ".png",
            "image/webp" => ".webp",
            "image/tiff" => ".tiff",
            _ => string.Empty,
        };
        if (extension.Length > 0)
            return extension;
        var observed = Path.GetExtension(document.FileName).ToLowerInvariant();
        // The file's extension is kept only as a dot followed by one to seven ASCII letters or
        // digits, so ".docx" is kept and ".jp-g" becomes ".bin".
        return observed is ['.', .. var suffix] && suffix.Length is >= 1 and <= 7 && suffix.All(char.IsAsciiLetterOrDigit)
            ? observed
            : ".bin";
    }
}
