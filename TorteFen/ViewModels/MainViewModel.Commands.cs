using CommunityToolkit.Mvvm.Input;
using TorteFen.Helpers;
using TorteFen.Models;

namespace TorteFen.ViewModels;

public sealed partial class MainViewModel
{
    // ---- per-item commands (ICommand, the item as parameter) -----------------------------

    /// <summary>Pauses a running download, resumes a paused one.</summary>
    [RelayCommand]
    private void TogglePause(DownloadItem? item)
    {
        if (item is null)
            return;
        if (item.Status is DownloadStatus.Downloading or DownloadStatus.Queued)
            Queue.Pause(item);
        else if (item.Status == DownloadStatus.Paused)
            Queue.Resume(item);
    }

    /// <summary>A paused or scheduled download goes back into the queue, to start as soon as possible.</summary>
    [RelayCommand]
    private void MoveToQueue(DownloadItem? item)
    {
        if (item is null || !item.CanMoveToQueue)
            return;
        item.ScheduledStart = null;
        if (item.Status == DownloadStatus.Paused)
            Queue.Resume(item);
        Persist();
    }

    [RelayCommand]
    private void OpenFile(DownloadItem? item)
    {
        if (item?.DestinationPath is { Length: > 0 } path && (File.Exists(path) || Directory.Exists(path)))
            ShellOpener.Open(path);
    }

    [RelayCommand]
    private void ShowInFolder(DownloadItem? item)
    {
        if (item?.DestinationPath is { Length: > 0 } path)
            ShellOpener.Reveal(path);
    }

    /// <summary>Stops the download and drops it from the list; its partial data goes to the trash.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task CancelAsync(DownloadItem? item)
    {
        if (item is null || !item.CanCancel)
            return;
        await RemoveQuietlyAsync(item, deleteFile: true);
    }

    /// <summary>A failed download starts again (from its partial data); a finished one whose file is gone downloads anew.</summary>
    [RelayCommand]
    private void Retry(DownloadItem? item)
    {
        if (item is null)
            return;
        if (item.IsFileMissing)
        {
            item.BytesReceived = 0;
            item.Status = DownloadStatus.Paused;
            Queue.Resume(item);
        }
        else
            Queue.Retry(item);
    }

    /// <summary>Re-hashes a torrent's data on disk.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task RecheckTorrentAsync(DownloadItem? item)
    {
        if (item is null || !item.CanRecheck)
            return;
        await RecheckCoreAsync(item);
    }

    /// <summary>Drops the download from the list and moves its file to the trash (MainPage asks first).</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task DeleteDownloadAsync(DownloadItem? item)
    {
        if (item is not null)
            await RemoveQuietlyAsync(item, deleteFile: true);
    }

    [RelayCommand]
    private void ToggleOpenWhenDone(DownloadItem? item)
    {
        if (item is null)
            return;
        item.OpenWhenDone = !item.OpenWhenDone;
        Persist();
    }

    // ---- list commands -------------------------------------------------------------------

    /// <summary>Drops the finished downloads from the list; their files stay.</summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task ClearCompletedAsync()
    {
        foreach (var item in Downloads.Where(d => d.IsCompleted).ToList())
            await RemoveQuietlyAsync(item, deleteFile: false);
    }

    [RelayCommand]
    private void PauseAll() => Queue.PauseAll();

    [RelayCommand]
    private void ResumeAll() => Queue.ResumeAll();

    private async Task RemoveQuietlyAsync(DownloadItem item, bool deleteFile)
    {
        try
        {
            await Queue.RemoveAsync(item, deleteFile);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
        }
        Persist();
    }

    // ---- item operations -----------------------------------------------------------------

    /// <summary>Sets when the download is due to start; null clears the schedule.</summary>
    public void ScheduleDownload(DownloadItem item, DateTimeOffset? at)
    {
        item.ScheduledStart = at;
        if (at is not null && item.Status is DownloadStatus.Paused or DownloadStatus.Failed or DownloadStatus.ErrorNeedsHuman)
            Queue.Resume(item);
        Persist();
    }

    /// <summary>Renames the download, and its file on disk when there is one.</summary>
    public async Task RenameDownloadAsync(DownloadItem item, string newName)
    {
        var name = (newName ?? string.Empty).Trim();
        if (name.Length == 0 || name is "." or ".." || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name == item.FileName)
            return;
        if (item.DestinationPath is { Length: > 0 } path && Path.GetDirectoryName(path) is { } folder)
        {
            var target = Path.Combine(folder, name);
            if (File.Exists(target) || Directory.Exists(target))
                return;
            if (File.Exists(path) || Directory.Exists(path))
            {
                try
                {
                    await Task.Run(() =>
                    {
                        if (Directory.Exists(path))
                            Directory.Move(path, target);
                        else
                            File.Move(path, target);
                    });
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
                {
                    return;
                }
            }
            item.DestinationPath = target;
        }
        item.FileName = name;
        Persist();
    }

    /// <summary>Checks the finished file against the hash (MD5/SHA-1/SHA-256/SHA-512 by length).</summary>
    public async Task VerifyNowAsync(DownloadItem item, string hash)
    {
        item.ExpectedHash = ChecksumVerifier.Clean(hash);
        await Queue.VerifyAsync(item, item.ExpectedHash);
        Persist();
    }

    /// <summary>Up to <paramref name="max"/> folders (relative, sorted) under the folder holding the download.</summary>
    public IReadOnlyList<string> ExistingSubfolders(DownloadItem item, int max)
    {
        if (BaseFolderOf(item) is not { } root || !Directory.Exists(root))
            return [];
        try
        {
            return Directory.EnumerateDirectories(root, "*", new EnumerationOptions { RecurseSubdirectories = true, MaxRecursionDepth = 2, IgnoreInaccessible = true })
                .Select(d => Path.GetRelativePath(root, d))
                .Where(d => !d.Split(Path.DirectorySeparatorChar).Any(p => p.StartsWith('.')))
                .Where(d => !string.Equals(Path.Combine(root, d), item.DestinationPath, StringComparison.Ordinal))
                .Order(StringComparer.CurrentCultureIgnoreCase)
                .Take(Math.Max(0, max))
                .ToList();
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return [];
        }
    }

    /// <summary>
    /// Moves the finished file into a folder under the one holding it (created when missing).
    /// False when the folder would leave that one, the target exists or the move fails.
    /// </summary>
    public bool MoveToSubfolder(DownloadItem item, string relFolder)
    {
        if (!item.IsCompleted || item.DestinationPath is not { Length: > 0 } path || BaseFolderOf(item) is not { } root)
            return false;
        var rel = (relFolder ?? string.Empty).Trim().Replace('\\', '/').Trim('/');
        if (rel.Length == 0 || Path.IsPathRooted(rel))
            return false;
        var folder = Path.GetFullPath(Path.Combine(root, rel));
        if (!folder.StartsWith(Path.GetFullPath(root) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
            return false;
        var target = Path.Combine(folder, Path.GetFileName(path));
        try
        {
            if (File.Exists(target) || Directory.Exists(target))
                return false;
            Directory.CreateDirectory(folder);
            if (Directory.Exists(path))
                Directory.Move(path, target);
            else if (File.Exists(path))
                File.Move(path, target);
            else
                return false;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return false;
        }
        item.DestinationPath = target;
        Persist();
        return true;
    }

    private static string? BaseFolderOf(DownloadItem item) =>
        item.DestinationPath is { Length: > 0 } path ? Path.GetDirectoryName(Path.GetFullPath(path)) : null;

    private static readonly HashSet<string> TextExtensions = new(StringComparer.OrdinalIgnoreCase)
    {
        ".txt", ".md", ".markdown", ".csv", ".tsv", ".json", ".xml", ".html", ".htm", ".log", ".ini", ".cfg",
        ".conf", ".yaml", ".yml", ".toml", ".srt", ".vtt", ".nfo", ".rtf", ".tex", ".cs", ".py", ".js", ".ts",
        ".c", ".h", ".cpp", ".java", ".go", ".rs", ".sh", ".sql", ".css",
    };

    /// <summary>The first <paramref name="maxChars"/> characters of the finished file's text (plain text, PDF, office); "" when it has none.</summary>
    public static string TryReadTextExcerpt(DownloadItem item, int maxChars)
    {
        if (maxChars <= 0 || item.DestinationPath is not { Length: > 0 } path || !File.Exists(path))
            return string.Empty;
        try
        {
            var ext = Path.GetExtension(path);
            string? text;
            if (ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                text = DocumentText.PdfText(path, maxChars);
            else if (DocumentText.IsExtractableDoc(path))
                text = DocumentText.OfficeText(path, maxChars);
            else if (TextExtensions.Contains(ext))
            {
                using var reader = new StreamReader(path, detectEncodingFromByteOrderMarks: true);
                var buffer = new char[maxChars];
                var read = reader.ReadBlock(buffer, 0, maxChars);
                text = new string(buffer, 0, read);
            }
            else
                text = null;
            return text is null ? string.Empty : text.Length > maxChars ? text[..maxChars] : text;
        }
        catch (Exception)
        {
            // A damaged or locked document has no excerpt.
            return string.Empty;
        }
    }

    // ---- toolbar -------------------------------------------------------------------------

    private readonly Dictionary<DownloadAction, ActionDock> _docks = [];

    /// <summary>The list-toolbar button of a per-item action; it runs the action on the selected downloads.</summary>
    public ActionDock For(DownloadAction action)
    {
        if (!_docks.TryGetValue(action, out var dock))
            _docks[action] = dock = new ActionDock(action, () => VisibleDownloads.Where(d => d.IsSelected).ToList(), new ActionContext { Vm = this });
        return dock;
    }
}
