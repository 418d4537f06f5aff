/*
 * Keeps the app's accent and icon colors in step with the Linux desktop. DesktopAccentWatcher
 * watches KDE's kdeglobals file and runs a long-lived gsettings monitor for GNOME, funnelling both
 * into one debounced callback given to Start. DesktopAccent reads the OS accent (KDE first, then
 * GNOME), hands it to ThemeAccent as the default base, and derives a lighter and a darker
 * highlight from the effective base. DesktopIcons reads those highlights to tint the icon brush,
 * so DesktopAccent.Apply must run before DesktopIcons.Apply for the icon to pick up a new accent.
 */
using System.Diagnostics;
using TorteFen.Helpers;
using TorteFen.Theming;
using TorteFen.ViewModels;
using Microsoft.UI;
using Microsoft.UI.Composition.SystemBackdrops;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using Windows.UI;

namespace TorteFen;

/// <summary>Tracks the desktop accent live: kdeglobals watcher on Plasma, gsettings monitor on GNOME.</summary>
internal static class DesktopAccentWatcher
{
    /// <summary>
    /// Doubles as the started flag: once set, Start returns early, so only the first callback is
    /// ever kept.
    /// </summary>
    private static Action? _onChanged;
    private static System.IO.FileSystemWatcher? _kdeWatcher;
    private static Process? _gnomeMonitor;
    /// <summary>
    /// Holds the pending one-shot timer; Fire swaps it atomically so overlapping events from either
    /// watcher never leave two timers armed.
    /// </summary>
    private static Timer? _debounce;

    public static void Start(Action onChanged)
    {
        if (_onChanged is not null)
        {
            return;
        }

        _onChanged = onChanged;

        // Each watcher is tried on its own, so a missing config directory or a missing gsettings
        // binary does not stop the other.
        try
        {
            WatchKde();
        }
        catch
        {
        }

        try
        {
            WatchGnome();
        }
        catch
        {
        }

        // The monitor is a child process that would otherwise keep running, so it is killed when
        // the app exits.
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
        {
            try
            {
                _gnomeMonitor?.Kill();
            }
            catch
            {
            }
        };
    }

    /// <summary>
    /// Each call installs a fresh 250 ms timer and disposes the previous one, so three events 100
    /// ms apart produce one callback 250 ms after the last; the callback runs on a thread-pool
    /// thread.
    /// </summary>
    private static void Fire()
    {
        // Debounce: writes arrive in bursts.
        Interlocked.Exchange(ref _debounce, new Timer(_ => _onChanged?.Invoke(), null, 250, Timeout.Infinite))?.Dispose();
    }

    private static void WatchKde()
    {
        var dir = DesktopAccent.KdeConfigDir;
        // Without the directory no watcher is made, and a directory created later is never
        // noticed.
        if (!Directory.Exists(dir))
        {
            return;
        }

        // The filter matches only the kdeglobals file; Created and Renamed cover the file being
        // replaced rather than edited in place.
        _kdeWatcher = new System.IO.FileSystemWatcher(dir, "kdeglobals");
        _kdeWatcher.Changed += (_, _) => Fire();
        _kdeWatcher.Created += (_, _) => Fire();
        _kdeWatcher.Renamed += (_, _) => Fire();
        _kdeWatcher.EnableRaisingEvents = true;
    }

    private static void WatchGnome()
    {
        _gnomeMonitor = Process.Start(new ProcessStartInfo(
            "gsettings", "monitor org.gnome.desktop.interface accent-color")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        });

        if (_gnomeMonitor is null)
        {
            return;
        }

        // Each line the monitor prints is one change; the loop ends when its output closes, and
        // read errors are ignored.
        _ = Task.Run(async () =>
        {
            try
            {
                while (await _gnomeMonitor.StandardOutput.ReadLineAsync() is not null)
                {
                    Fire();
                }
            }
            catch
            {
            }
        });
    }
}

/// <summary>Reads the OS accent and applies it to TorteFen's ThemeAccent resources.</summary>
internal static class DesktopAccent
{
    /// <summary>
    /// Fallback base when the system accent is off or cannot be read.
    /// </summary>
    private static readonly Color Purple = Color.FromArgb(255, 139, 92, 246);

    // Derived highlights; DesktopIcons tints the app icon from these.
    internal static Color Light2 { get; private set; } = Color.FromArgb(255, 167, 139, 250);
    internal static Color Dark1 { get; private set; } = Color.FromArgb(255, 124, 58, 237);

    public static void Apply(bool useSystemAccent, string? themeColor = null)
    {
        try
        {
            Color c = Purple;
            if (useSystemAccent && TryGetSystemAccent(out Color system))
            {
                c = system;
            }

            // Set before the two calls below so that both run with the new base already in place.
            ThemeAccent.DefaultBase = c;  // "system accent" base = OS color
            ThemeAccent.Apply(themeColor);

            // Highlights/overlays follow the effective base.
            Color effective = ThemeAccent.BaseFor(themeColor);
            // For a base of (139, 92, 246), Light2 becomes (173, 140, 248) and Dark1 (118, 78,
            // 209), each channel truncated by Blend.
            Light2 = Blend(effective, Colors.White, 0.30);
            Dark1 = Blend(effective, Colors.Black, 0.15);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Uses XDG_CONFIG_HOME when it is set and non-empty, otherwise ~/.config.
    /// </summary>
    internal static string KdeConfigDir =>
        Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") is { Length: > 0 } xdg
            ? xdg
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config");

    private static bool TryGetSystemAccent(out Color color)
    {
        color = default;

        // KDE lives in kdeglobals; [General] AccentColor overrides it when "use accent on
        // toolbars and window decorations" is on. Empty ("auto") falls back to Breeze blue.
        try
        {
            var path = Path.Combine(KdeConfigDir, "kdeglobals");
            if (File.Exists(path))
            {
                var inGeneral = false;
                // Section headers toggle inGeneral, so AccentColor counts only under [General];
                // the first value with three byte parts wins, and extra parts are ignored.
                foreach (var raw in File.ReadLines(path))
                {
                    var line = raw.Trim();
                    if (line.StartsWith('['))
                    {
                        inGeneral = line == "[General]";
                        continue;
                    }

                    if (inGeneral && line.StartsWith("AccentColor=", StringComparison.Ordinal))
                    {
                        var rgb = line["AccentColor=".Length..].Split(',');
                        if (rgb.Length >= 3 && byte.TryParse(rgb[0], out var r)
                            && byte.TryParse(rgb[1], out var g) && byte.TryParse(rgb[2], out var b))
                        {
                            color = Color.FromArgb(255, r, g, b);
                            return true;
                        }
                    }
                }
            }
        }
        catch
        {
        }

        // GNOME 47+: org.gnome.desktop.interface accent-color ('blue','teal','green',...).
        try
        {
            var psi = new ProcessStartInfo("gsettings", "get org.gnome.desktop.interface accent-color")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            using var proc = Process.Start(psi);
            if (proc is not null)
            {
                // Output is read asynchronously before waiting, so a full pipe cannot stall the
                // child; after a 2 s timeout it is killed and whatever was read is used.
                var output = proc.StandardOutput.ReadToEndAsync();
                if (!proc.WaitForExit(2000)) proc.Kill();
                // gsettings prints a quoted string such as 'blue'; unknown names map to null and
                // fall through to false.
                var value = output.Result.Trim().Trim('\'');
                Color? c = value switch
                {
                    "blue" => Color.FromArgb(255, 53, 132, 228),
                    "teal" => Color.FromArgb(255, 33, 144, 164),
                    "green" => Color.FromArgb(255, 58, 148, 74),
                    "yellow" => Color.FromArgb(255, 200, 136, 0),
                    "orange" => Color.FromArgb(255, 237, 91, 0),
                    "red" => Color.FromArgb(255, 230, 45, 66),
                    "pink" => Color.FromArgb(255, 213, 97, 153),
                    "purple" => Color.FromArgb(255, 145, 65, 172),
                    "slate" => Color.FromArgb(255, 111, 131, 150),
                    _ => null,
                };
                if (c is { } found)
                {
                    color = found;
                    return true;
                }
            }
        }
        catch
        {
        }

        return false;
    }

    /// <summary>
    /// Linear interpolation per channel with alpha forced to 255; an amount between 0 and 1 keeps
    /// every channel within byte range.
    /// </summary>
    private static Color Blend(Color from, Color to, double amount) =>
        Color.FromArgb(255,
            (byte)(from.R + (to.R - from.R) * amount),
            (byte)(from.G + (to.G - from.G) * amount),
            (byte)(from.B + (to.B - from.B) * amount));
}

internal static class DesktopIcons
{
    /// <summary>
    /// Any mode other than "Theme" uses the accent highlights: Light2 on dark, Dark1 on light;
    /// nothing happens if AppIconBrush is missing or not a SolidColorBrush.
    /// </summary>
    public static void Apply(string mode, ElementTheme theme)
    {
        try
        {
            if (Application.Current.Resources["AppIconBrush"] is not SolidColorBrush brush)
            {
                return;
            }

            var dark = theme == ElementTheme.Dark;
            if (mode == "Theme")
            {
                brush.Color = dark ? Colors.White : Color.FromArgb(255, 26, 26, 26);
            }
            else
            {
                brush.Color = dark ? DesktopAccent.Light2 : DesktopAccent.Dark1;
            }

            // The critical color depends only on the theme, not on the mode.
            if (Application.Current.Resources["CriticalActionBrush"] is SolidColorBrush crit)
            {
                crit.Color = dark ? Color.FromArgb(255, 255, 118, 124) : Color.FromArgb(255, 193, 14, 29);
            }
        }
        catch
        {
        }
    }
}
