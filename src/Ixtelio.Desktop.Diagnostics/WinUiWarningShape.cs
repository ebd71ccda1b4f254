namespace Ixtelio.Desktop.Diagnostics;

/// <summary>
/// The presentation-independent form of a WinUI/XAML warning: the event it came from, what it
/// says happened, and the detail the runtime attached. Deliberately free of WinUI types, so the
/// decoding is testable where no XAML runtime exists.
/// </summary>
public static class WinUiWarningShape
{
    /// <summary>The headline carried when the platform names an event this build does not.</summary>
    public const string UnknownMessage = "xaml.warning";

    /// <summary>
    /// The headline and fields for a named runtime event.
    ///
    /// <para>
    /// The headline is built from a closed set rather than from the name passed in. An event
    /// this build does not name becomes <see cref="UnknownMessage"/>, never a rendering of
    /// whatever string arrived: the event and detail are already recorded under their own
    /// fields, and a headline is a grouping key, so letting it vary would make every new
    /// platform event its own group.
    /// </para>
    /// </summary>
    public static (string Message, (string Name, string Value)[] Fields) For(string eventName, string? detail)
    {
        var message = eventName switch
        {
            "BindingFailed" => "xaml.binding-failed",
            "XamlResourceReferenceFailed" => "xaml.resource-reference-failed",
            _ => UnknownMessage,
        };
        return detail is null
            ? (message, [("event", eventName)])
            : (message, [("event", eventName), ("detail", detail)]);
    }
}
