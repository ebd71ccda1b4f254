using System.Diagnostics.CodeAnalysis;

namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// One call's outcome: the value on success, otherwise the failure. Reading <see cref="Value"/> after a failure
/// gives the default rather than throwing.
/// </summary>
public sealed class ApiResult<T>
{
    private ApiResult(bool succeeded, T? value, ApiFailure? failure)
    {
        Succeeded = succeeded;
        Value = value;
        Failure = failure;
    }

    /// <summary>Whether the call succeeded; when it did not, <see cref="Failure"/> is set.</summary>
    [MemberNotNullWhen(false, nameof(Failure))]
    public bool Succeeded { get; }

    /// <summary>The value on success; the default on failure.</summary>
    public T? Value { get; }

    /// <summary>What failed, or null on success.</summary>
    public ApiFailure? Failure { get; }

    public static ApiResult<T> Success(T value) => new(true, value, null);

    public static ApiResult<T> Failed(ApiFailure failure) => new(false, default, failure);
}
