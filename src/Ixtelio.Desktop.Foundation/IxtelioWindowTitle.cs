namespace Ixtelio.Desktop.Foundation;

/// <summary>
/// The wayfinding pair the title bar shows, product then section, as one leaf: the host supplies the product at
/// startup and navigation keeps the section current beside it, and the caption reads the composition. The two changes
/// are independent, so one writer's fact survives the other writer moving. A window only observes
/// <see cref="Changed"/> and reads <see cref="Value"/>.
/// </summary>
public static class IxtelioWindowTitle
{
    /// <summary>
    /// Shared by the whole process, and nothing here synchronises access; writers and readers are
    /// expected on one thread.
    /// </summary>
    private static string _product = string.Empty;
    private static string? _section;

    /// <summary>
    /// Raised after a change of either half; the handler reads the composed <see cref="Value"/>. A combined change
    /// raises one event per half.
    /// </summary>
    public static event EventHandler? Changed;

    /// <summary>
    /// The composed caption: the product alone while no section is current, otherwise "section · product" — the
    /// product trails as brand. Empty when neither half is set.
    /// </summary>
    public static string Value => Compose(_product, _section);

    /// <summary>
    /// Sets the product half (the host's name, known once at startup). Raises <see cref="Changed"/> only on a change
    /// of the value.
    /// </summary>
    public static void SetProduct(string product)
    {
        // Ordinal comparison: a change in case alone still raises Changed.
        if (string.Equals(_product, product, StringComparison.Ordinal))
        {
            return;
        }

        _product = product;
        // Raised with a null sender because the class is static.
        Changed?.Invoke(null, EventArgs.Empty);
    }

    /// <summary>
    /// Sets the section half — the leaf navigation reaches — or clears it back to the product alone. Raises
    /// <see cref="Changed"/> only on a change of the value.
    /// </summary>
    public static void SetSection(string? section)
    {
        // Clearing to null from null, or setting the same text again, raises no event.
        if (string.Equals(_section, section, StringComparison.Ordinal))
        {
            return;
        }

        _section = section;
        Changed?.Invoke(null, EventArgs.Empty);
    }

    // A section names the window's place and the product trails as brand.
    private static string Compose(string product, string? section)
    {
        // A whitespace-only section is treated as none; product "Ixtelio" with section "Reports"
        // gives "Reports · Ixtelio".
        return string.IsNullOrWhiteSpace(section) ? product : section + " · " + product;
    }
}
