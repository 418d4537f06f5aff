using System.Diagnostics;
using System.Text.RegularExpressions;

namespace TorteFen.Helpers;

/// Cross-platform diagnostic file log. Windows writes to the system temp
/// directory; other platforms try the XDG cache directory and fall back to
/// the system temp directory if it is unwritable.
public static class DiagnosticLog
{
    /// <summary>
    /// Resolved once per process on first use; later changes to XDG_CACHE_HOME or permissions are
    /// not picked up.
    /// </summary>
    public static string FilePath { get; } = ResolvePath();

    private static string ResolvePath()
    {
        if (OperatingSystem.IsWindows())
        {
            return Path.Combine(Path.GetTempPath(), "tortefen.log");
        }
        try
        {
            var xdg = Environment.GetEnvironmentVariable("XDG_CACHE_HOME");
            var baseDir = string.IsNullOrEmpty(xdg)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cache")
                : xdg;
            var dir = Path.Combine(baseDir, "TorteFen");
            // Creates the folder owner-only (rwx for the user) so other accounts cannot read the
            // log; an unwritable cache path throws and falls back to temp.
            Directory.CreateDirectory(dir, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            return Path.Combine(dir, "tortefen.log");
        }
        catch { return Path.Combine(Path.GetTempPath(), "tortefen.log"); }
    }

    /// <summary>
    /// Elapsed time counts from when this class's static fields were first initialized, not from
    /// process start.
    /// </summary>
    public static void Mark(string step) => Append($"startup {SinceStart.ElapsedMilliseconds} ms: {step}");

    public static void Append(string source, object? detail = null)
    {
        try
        {
            // The detail is redacted before writing; a null detail adds no body line, and a blank
            // line always separates entries.
            var body = detail == null ? string.Empty : Redact(detail.ToString() ?? string.Empty) + "\n";
            var fi = new FileInfo(FilePath);
            // Size cap: once the file exceeds 2,000,000 bytes it is deleted and the next entry
            // starts a fresh file, so older history is lost rather than trimmed.
            if (fi.Exists && fi.Length > MaxBytes) { File.Delete(FilePath); }
            File.AppendAllText(FilePath, $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {Redact(source)}\n{body}\n");
        }
        catch { }
    }

    private static readonly Stopwatch SinceStart = Stopwatch.StartNew();
    private const long MaxBytes = 2_000_000;

    /// Mask account identifiers (the logged-in username/profile name) with the
    /// literal "username" in any text we write. The name is derived from the
    /// running OS account, not hardcoded, and matched case-insensitively.
    /// URLs and magnet links are redacted as well.
    public static string Redact(string text)
    {
        if (string.IsNullOrEmpty(text)) { return text; }
        // Account names are masked before URLs so a name inside a link is replaced even if the
        // link is later redacted.
        foreach (var re in AccountNames) { text = re.Replace(text, "username"); }
        text = SchemeUrl.Replace(text, "$1://<redacted>");
        text = Magnet.Replace(text, "magnet:<redacted>");
        return text;
    }

    private static readonly Regex SchemeUrl = new(@"\b([a-zA-Z][a-zA-Z0-9+.\-]*)://[^\s""'<>\]\)]+", RegexOptions.Compiled);
    private static readonly Regex Magnet = new(@"\bmagnet:\?[^\s""'<>\]\)]+", RegexOptions.Compiled | RegexOptions.IgnoreCase);

    private static readonly Regex[] AccountNames = BuildAccountNames();

    private static Regex[] BuildAccountNames()
    {
        var names = new List<Regex>();
        var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        try
        {
            Add(Environment.UserName);
            Add(Path.GetFileName(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
        }
        catch { /* OS account lookup unavailable - redaction falls back to no replacement */ }
        return names.ToArray();

        void Add(string name)
        {
            // Names shorter than 3 characters are skipped to avoid masking common short path
            // segments; duplicates are skipped case-insensitively.
            if (string.IsNullOrWhiteSpace(name) || name.Length < 3 || !seen.Add(name)) { return; }
            // Matches only a whole path segment: preceded by a slash or backslash and followed by
            // a separator or end of text.
            names.Add(new Regex(@"(?<=[\\/])" + Regex.Escape(name) + @"(?=[\\/]|$)", RegexOptions.Compiled | RegexOptions.IgnoreCase));
        }
    }
}
