using System.Net.Http.Headers;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Storage.Streams;

using Stream = System.IO.Stream;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// A <c>"media-source"</c> capability's yield: the recording as a random-access stream, so the platform plays a
/// container by its own seeking.
/// <para>
/// One bounded read spans each window, so the file is never downloaded in full; a plain origin answers 200 and the
/// read skips the leading bytes under the same cancellation. What a container announces itself as rides out with the
/// bytes (<see cref="IxtelioMediaResource"/>).
/// </para>
/// </summary>
public sealed class IxtelioMediaStream : IRandomAccessStream
{
    /// <summary>
    /// One fetch fills at most this many bytes; a read near the end asks only for what remains
    /// before Length.
    /// </summary>
    private const int ChunkBytes = 512 * 1024;
    private readonly HttpClient _http;
    private readonly Uri _uri;
    private readonly string? _token;
    private readonly long _length;
    /// <summary>
    /// Serialises window refills so two overlapping reads never replace _buffer and _bufferStart
    /// halfway through.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);

    // The read-ahead window; a sequential pass is one request per 0.5 MiB, not one per platform read.
    private byte[] _buffer = [];
    private long _bufferStart;
    private int _bufferLength;

    private ulong _position;
    private bool _disposed;

    internal IxtelioMediaStream(HttpClient http, Uri uri, string? token, long length)
    {
        _http = http;
        _uri = uri;
        _token = token;
        _length = length;
    }

    /// <summary>
    /// The resource's true length as answered by the module; total bytes.
    /// </summary>
    public long Length => _length;

    public bool CanRead => !_disposed;

    public bool CanWrite => false;

    public ulong Position
    {
        get => _position;
        set
        {
            ObjectDisposedException.ThrowIf(_disposed, this);
            _position = value;
        }
    }

    /// <summary>
    /// The stream's advertised size: the module's answered <see cref="Length"/>. It cannot be set.
    /// </summary>
    public ulong Size
    {
        // Length comes from the module's answer and is taken as non-negative here.
        get => (ulong)_length;
        set => throw new NotSupportedException("A media resource's length is the module's answer.");
    }

    public IInputStream GetInputStreamAt(ulong position)
    {
        return At(position);
    }

    public IOutputStream GetOutputStreamAt(ulong position)
    {
        throw new NotSupportedException("A media resource is read-only.");
    }

    public void Seek(ulong position)
    {
        Position = position;
    }

    public IRandomAccessStream CloneStream()
    {
        // The clone shares the client, URI and token but gets its own window, gate and position,
        // so it fetches independently.
        return At(_position);
    }

    public IAsyncOperationWithProgress<IBuffer, uint> ReadAsync(
        IBuffer buffer, uint count, InputStreamOptions options)
    {
        return AsyncInfo.Run<IBuffer, uint>((token, progress) => ReadCoreAsync(buffer, count, progress, token));
    }

    public IAsyncOperationWithProgress<uint, uint> WriteAsync(IBuffer buffer)
    {
        throw new NotSupportedException("A media resource is read-only.");
    }

    public IAsyncOperation<bool> FlushAsync()
    {
        // Nothing is ever written, so there is nothing to flush.
        return AsyncInfo.Run<bool>(_ => Task.FromResult(true));
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        // Drops the window so its bytes can be collected while the stream object is still
        // referenced.
        _buffer = [];
        _bufferLength = 0;
        _gate.Dispose();
    }

    private IxtelioMediaStream At(ulong position)
    {
        ObjectDisposedException.ThrowIf(_disposed, this);
        // The object initializer can set the private field because the new object is of the same
        // class.
        return new IxtelioMediaStream(_http, _uri, _token, _length) { _position = position };
    }

    private async Task<IBuffer> ReadCoreAsync(
        IBuffer buffer, uint count, IProgress<uint> progress, CancellationToken cancellationToken)
    {
        // A disposed stream or a zero count reads as an empty buffer, which the platform treats as
        // end of stream.
        if (_disposed || count == 0)
        {
            buffer.Length = 0;
            return buffer;
        }

        var start = _position;
        // Reading runs outside the gate, so concurrent ReadAsync calls on one instance may replace
        // the window between this await and the copy below.
        var available = await EnsureAsync(start, cancellationToken);

        if (available == 0)
        {
            buffer.Length = 0;
            return buffer;
        }

        // At most count bytes are handed over even when the window holds more; the rest stays for
        // the next read.
        var take = Math.Min(count, (uint)available);
        // EnsureAsync guaranteed start lies inside the window, so this difference is in 0..window
        // length.
        var offset = (int)((long)start - _bufferStart);
        _buffer.CopyTo(offset, buffer, 0, (int)take);
        buffer.Length = take;
        _position = start + take;
        progress.Report(take);

        return buffer;
    }

    /// <summary>
    /// Ensures the read-ahead window holds <paramref name="start"/>, filling it with one bounded fetch; returns how
    /// many bytes the window holds from there, 0 at or past EOF.
    /// </summary>
    private async Task<int> EnsureAsync(ulong start, CancellationToken cancellationToken)
    {
        // Checked before taking the gate so reads at or past the end never wait on or trigger a
        // fetch.
        if (start >= (ulong)_length)
        {
            return 0;
        }

        await _gate.WaitAsync(cancellationToken);

        try
        {
            var offset = (long)start;

            // A hit returns what remains from start to the window's end; with the window at 0
            // holding 524288 bytes, start 524000 gives 288.
            if (offset >= _bufferStart && offset < _bufferStart + _bufferLength)
            {
                return _bufferLength - (int)(offset - _bufferStart);
            }

            // Example: Length 1,000,000 at offset 800,000 asks for 200,000 bytes, not the full
            // 524,288.
            var count = (int)Math.Min(ChunkBytes, _length - offset);
            var window = await IxtelioMediaFetch.ReadAsync(_http, _uri, _token, offset, count, cancellationToken);

            // The window is replaced, not extended, so a backwards seek outside it always fetches
            // again.
            _buffer = window;
            _bufferStart = offset;
            _bufferLength = window.Length;

            return window.Length;
        }
        finally
        {
            // A stream disposed while this fetch ran has already disposed the gate.
            if (!_disposed)
            {
                _gate.Release();
            }
        }
    }
}
