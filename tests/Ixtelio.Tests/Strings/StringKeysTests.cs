/*
 * Scans the solution's .cs and .xaml sources with regular expressions to collect the keys the code
 * looks up, then checks them against each language's Strings.resw map. Root is found by walking up
 * from the test binary to the folder holding the solution file. Sources is read once and shared by
 * both tests. Values, Declared, Arguments and Literals resolve a variable's possible key parts
 * from the same file's text only. Texts is also used by other test classes to read the same maps.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Ixtelio.Tests.Strings;

/// <summary>
/// Every key the code looks up has a text in both languages of the module's string map. The keys
/// come from the source: the literal keys, local_&lt;kind&gt;_... for the kinds whose branch builds
/// the page, the state names a switch lowercases into a key, and prefix/suffix keys around a
/// variable whose values the same file spells out. The tests and the host stand-in in stubs/ are
/// not the client's code and are left out.
/// </summary>
public class StringKeysTests
{
    /// <summary>
    /// Key shape: one of the listed prefixes, an underscore, then lowercase letters, digits and
    /// underscores, not ending in an underscore. So local_cameras_lastseen matches and local_ alone
    /// does not.
    /// </summary>
    private const string Key = "(?:local|state|shell|signin|common|app|nav)_[a-z0-9_]*[a-z0-9]";
    private static readonly string Root = FindRoot(AppContext.BaseDirectory);
    /// <summary>
    /// A file is dropped if any segment of its path relative to Root is bin, obj, tests, stubs or
    /// artifacts, or starts with a dot. Files are keyed by full path.
    /// </summary>
    private static readonly Dictionary<string, string> Sources = Directory
        .EnumerateFiles(Root, "*", SearchOption.AllDirectories)
        .Where(path => path.EndsWith(".cs") || path.EndsWith(".xaml"))
        .Where(path => !Path.GetRelativePath(Root, path).Split(Path.DirectorySeparatorChar)
            .Any(part => part is "bin" or "obj" or "tests" or "stubs" or "artifacts" || part.StartsWith('.')))
        .ToDictionary(path => path, File.ReadAllText);

    [Theory]
    [InlineData("en")]
    [InlineData("hi")]
    public void EveryKeyTheCodeLooksUpHasAText(string language)
    {
        var texts = Texts(language);
        // A key whose text is missing or whitespace-only counts as absent. The sorted list makes
        // the failure message stable.
        var missing = Keys().Where(key => string.IsNullOrWhiteSpace(texts.GetValueOrDefault(key))).Order().ToList();
        Assert.True(missing.Count == 0, "No text for: " + string.Join(", ", missing));
    }

    [Fact]
    public void HindiTextsCarryTheEnglishPlaceholders()
    {
        var hindi = Texts("hi");
        // Each English key is compared by its sorted, distinct placeholder set. A key missing from
        // Hindi compares with an empty set, so it fails only if the English text has placeholders.
        var differing = Texts("en").Where(text => Placeholders(text.Value) != Placeholders(hindi.GetValueOrDefault(text.Key))).Select(text => text.Key).ToList();
        Assert.True(differing.Count == 0, "Placeholders differ for: " + string.Join(", ", differing));
    }

    private static HashSet<string> Keys()
    {
        var keys = new HashSet<string>(StringComparer.Ordinal);
        foreach (var (path, text) in Sources)
        {
            // Only whole quoted literals count. A key inside a longer string or built by
            // concatenation is left to the passes below.
            keys.UnionWith(Regex.Matches(text, $"\"({Key})\"").Select(match => match.Groups[1].Value));
            // The text a shell would contain when constructing this file's type;
            // CamerasPage.xaml.cs gives "new CamerasPage(".
            var page = "new " + Path.GetFileName(path).Split('.')[0] + "(";
            // For each "local_" + _kind + "_suffix" in this file, every source that constructs the
            // page is searched for the id tests that lead to the construction.
            foreach (Match built in Regex.Matches(text, "\"local_\" \\+ _kind \\+ \"(_\\w+)\""))
                foreach (var shell in Sources.Values.Where(source => source.Contains(page)))
                {
                    var at = shell.IndexOf(page, StringComparison.Ordinal);
                    // Searches back from the construction to the nearest if (id == . With none,
                    // that shell adds no keys.
                    var from = shell.LastIndexOf("if (id == ", at, StringComparison.Ordinal);
                    // Maps each const string name to its value. For example, const string Cameras
                    // = "cameras" with suffix _title gives local_cameras_title.
                    var ids = Regex.Matches(shell, "const string (\\w+) = \"(\\w+)\"").ToDictionary(id => id.Groups[1].Value, id => id.Groups[2].Value);
                    if (from >= 0)
                        keys.UnionWith(Regex.Matches(shell[from..at], @"id == (\w+)").Select(id => "local_" + ids[id.Groups[1].Value] + built.Groups[1].Value));
                }
            // For an interpolated prefix{x.ToLowerInvariant()}, every literal between the nearest
            // preceding switch and the interpolation is lowercased and prefixed. So prefix state_
            // and a case "Offline" give state_offline.
            foreach (Match built in Regex.Matches(text, "\\$\"(\\w+)\\{\\w+\\.ToLowerInvariant\\(\\)\\}\""))
                keys.UnionWith(Literals(text[text.LastIndexOf("switch", built.Index, StringComparison.Ordinal)..built.Index])
                    .Select(name => built.Groups[1].Value + name.ToLowerInvariant()));
            // Matches Get( or Format( on a variable wrapped by a literal prefix, a suffix or both.
            // A bare variable is skipped, as is _kind, which the page pass handles. Results not
            // shaped like a key are dropped.
            foreach (Match built in Regex.Matches(text, "\\b(?:Get|Format)\\(\\s*(?:\"(\\w+)\"\\s*\\+\\s*)?(\\w+)!?(?:\\s*\\+\\s*\"(\\w+)\")?"))
                if (built.Groups[2].Value != "_kind" && (built.Groups[1].Success || built.Groups[3].Success))
                    keys.UnionWith(Values(text, built.Groups[2].Value).Select(value => built.Groups[1].Value + value + built.Groups[3].Value)
                        .Where(key => Regex.IsMatch(key, $"^{Key}$")));
        }
        return keys;
    }

    // A local's values are the literals of its declaration; a parameter's are what the file's calls pass in its place.
    private static IEnumerable<string> Values(string text, string name)
    {
        // A var declaration of the name wins. Otherwise the name is taken as a parameter of the
        // first method whose parameter list mentions it.
        if (Declared(text, name) is { } declared) return declared;
        // The parameter list may not contain parentheses, and the method must be followed by => or
        // {.
        var method = Regex.Match(text, $@"(\w+)\(([^()]*\b{name}\b[^()]*)\)\s*(?:=>|{{)");
        if (!method.Success) return [];
        // Finds the parameter's position from each comma part's last identifier before any default
        // value; "string key, int n = 0" gives key, n.
        var index = method.Groups[2].Value.Split(',').Select(part => Regex.Match(part, @"(\w+)\s*(?:=.*)?$").Groups[1].Value).ToList().IndexOf(name);
        // Every call to that method name in the file contributes the argument at that position. A
        // literal gives its text, a plain identifier gives its own var literals, and anything else
        // gives nothing.
        return Regex.Matches(text, $@"\b{method.Groups[1].Value}\(").Select(call => Arguments(text, call.Index + call.Length))
            .Where(arguments => arguments.Count > index).Select(arguments => arguments[index].Trim())
            .SelectMany(argument => argument.StartsWith('"') ? Literals(argument) : Regex.IsMatch(argument, @"^\w+$") ? Declared(text, argument) ?? [] : []);
    }

    private static IEnumerable<string>? Declared(string text, string name)
    {
        // Matches both var name = ...; and a deconstruction var (a, name) = ...;. Every literal in
        // the initializer counts, not only the one bound to the name.
        var declaration = Regex.Match(text, $@"var\s+(?:{name}|\([^)]*\b{name}\b[^)]*\))\s*=([^;]*);");
        return declaration.Success ? Literals(declaration.Groups[1].Value) : null;
    }

    /// <summary>
    /// Splits a call's arguments, starting just after its opening parenthesis. It tracks nesting
    /// across (), [] and {}, skips quoted text, and stops at the bracket that drops depth below
    /// zero. From "x,y", f(1, 2)) it returns the quoted literal and " f(1, 2)", and callers trim
    /// the leading space.
    /// </summary>
    private static List<string> Arguments(string text, int start)
    {
        var arguments = new List<string>();
        var depth = 0;
        var from = start;
        for (var i = start; i < text.Length; i++)
        {
            // Inside a quote, a backslash skips the next character, so an escaped quote does not
            // end the literal.
            if (text[i] is '"' or '\'')
                for (var quote = text[i++]; text[i] != quote; i++)
                    i += text[i] == '\\' ? 1 : 0;
            else if (text[i] is '(' or '[' or '{') depth++;
            else if (text[i] is ')' or ']' or '}' && --depth < 0 || text[i] == ',' && depth == 0)
            {
                arguments.Add(text[from..i]);
                if (depth < 0) break;
                from = i + 1;
            }
        }
        return arguments;
    }

    /// <summary>
    /// The captured contents keep their escapes as written, so a literal holding an escaped quote
    /// yields backslash and quote.
    /// </summary>
    private static IEnumerable<string> Literals(string text)
        => Regex.Matches(text, "\"((?:[^\"\\\\]|\\\\.)*)\"").Select(match => match.Groups[1].Value);

    /// <summary>
    /// Distinct and ordered, so {1} {0} {1} becomes {0},{1}: repeats and order do not affect the
    /// comparison.
    /// </summary>
    private static string Placeholders(string? text)
        => string.Join(",", Regex.Matches(text ?? string.Empty, @"\{\d+\}").Select(match => match.Value).Distinct().Order());

    /// <summary>
    /// Each data element's name attribute is the key and its value element is the text, empty when
    /// the element is absent.
    /// </summary>
    internal static Dictionary<string, string> Texts(string language)
        => XDocument.Load(Path.Combine(Root, "src", "Ixtelio.Surveillance.Desktop", "Strings", language, "Strings.resw"))
            .Root!.Elements("data").ToDictionary(data => (string)data.Attribute("name")!, data => (string?)data.Element("value") ?? string.Empty);

    /// <summary>
    /// Recurses to the parent folder until one holds Ixtelio.sln.
    /// </summary>
    private static string FindRoot(string directory)
        => File.Exists(Path.Combine(directory, "Ixtelio.sln")) ? directory : FindRoot(Path.GetDirectoryName(directory.TrimEnd(Path.DirectorySeparatorChar))!);
}
