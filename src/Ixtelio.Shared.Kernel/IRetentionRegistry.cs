namespace Ixtelio.Shared.Kernel;

/// <summary>
/// Supplies each category's declared retention to the retention sweep.
/// </summary>
/// <remarks>
/// An interface rather than a hard dependency for two reasons. The floor must
/// survive a broken category registry — a category whose retention cannot be resolved falls back to
/// the safe default, it is never skipped (<see cref="DiagnosticRetention.SafeDefault"/>) — and the
/// sweep is provable in isolation.
/// </remarks>
public interface IRetentionRegistry
{
    DiagnosticRetention For(DiagnosticCategory category);

    /// <summary>
    /// Whether the category has declared its retention. An undeclared category is <i>skipped</i> by the
    /// sweep, not defaulted — see <see cref="DiagnosticRetention"/>.
    /// </summary>
    bool IsConfigured(DiagnosticCategory category) => true;
}

/// <summary>
/// The retention the category registry's own declarations resolve to.
/// </summary>
/// <remarks>
/// This is the only registry the composition point can give the retention sweep without choosing a
/// policy: each plugin that adopts diagnostics declares the retention it requires, and the
/// platform's category registry is the union of those declarations.
/// </remarks>
public sealed class DeclaredRetentionRegistry : IRetentionRegistry
{
    /// <summary>
    /// Falling back to SafeDefault keeps For total even for a category IsConfigured reports as
    /// undeclared.
    /// </summary>
    public DiagnosticRetention For(DiagnosticCategory category)
        => DiagnosticRetention.Declared.TryGetValue(category, out var policy)
            ? policy
            : DiagnosticRetention.SafeDefault;

    public bool IsConfigured(DiagnosticCategory category)
        => DiagnosticRetention.Declared.ContainsKey(category);
}

/// <summary>
/// Decorates a retention registry so that a failure to resolve a category's retention falls back to
/// the safe default (<see cref="DiagnosticRetention.SafeDefault"/>, the no-policy floor) instead of
/// leaving the category unswept.
/// </summary>
/// <remarks>
/// The fallback must itself be safe: a registry that throws outright must not become a skip, because
/// an unswept category is exactly the unbounded growth the sweep exists to prevent.
/// </remarks>
public sealed class SafeRetentionRegistry : IRetentionRegistry
{
    private readonly IRetentionRegistry _inner;
    private readonly object _gate = new();
    /// <summary>
    /// Guarded by _gate because For and IsConfigured may record fallbacks while TakeFallbacks
    /// drains them.
    /// </summary>
    private readonly HashSet<DiagnosticCategory> _fallenBack = new();

    public SafeRetentionRegistry(IRetentionRegistry inner) => _inner = inner;

    public DiagnosticRetention For(DiagnosticCategory category)
    {
        try
        {
            return _inner.For(category);
        }
        catch (Exception)
        {
            // The category is recorded before the default is returned, so the next TakeFallbacks
            // reports it.
            Remember(category);
            return DiagnosticRetention.SafeDefault;
        }
    }

    public bool IsConfigured(DiagnosticCategory category)
    {
        try
        {
            return _inner.IsConfigured(category);
        }
        catch (Exception)
        {
            // A broken registry must not turn into a skip: the category stays swept, under the
            // safe default its retention then resolves to.
            Remember(category);
            return true;
        }
    }

    /// <summary>
    /// The categories whose retention had to be defaulted since the last call: the platform truth a
    /// sweep reports, because silently falling back to the default is exactly how a half-declared
    /// retention would prolong diagnostics undiagnosably.
    /// </summary>
    public IReadOnlyCollection<DiagnosticCategory> TakeFallbacks()
    {
        lock (_gate)
        {
            // Sorting makes the report order stable whatever order the failures happened in, and
            // clearing means each fallback is reported once.
            var fallbacks = _fallenBack.OrderBy(category => category).ToArray();
            _fallenBack.Clear();
            return fallbacks;
        }
    }

    private void Remember(DiagnosticCategory category)
    {
        lock (_gate)
        {
            _fallenBack.Add(category);
        }
    }
}
