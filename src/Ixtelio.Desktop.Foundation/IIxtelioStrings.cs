/*
 * Looks up text by key, such as FrameKeys values, in a switchable current language.
 */
namespace Ixtelio.Desktop.Foundation;

public interface IIxtelioStrings
{
    string Language { get; }
    event EventHandler LanguageChanged;
    string Get(string key);
    string Format(string key, params object[] arguments);
    void SetLanguage(string language);
}
