/*
 * A string source that answers with the key itself (and its arguments after it), so a test sees
 * which wording the code chose without any resources.
 */
using Ixtelio.Desktop.Foundation;

namespace Ixtelio.Tests.Surveillance;

public sealed class KeyStrings(string language = "en") : IIxtelioStrings
{
    public string Language { get; private set; } = language;

    public event EventHandler? LanguageChanged;

    public string Get(string key) => key;

    public string Format(string key, params object[] arguments) => key + "|" + string.Join("|", arguments);

    public void SetLanguage(string language)
    {
        Language = language;
        LanguageChanged?.Invoke(this, EventArgs.Empty);
    }
}
