/*
 * Checks DownloadSorting's ordering by size, its grouping by status and its grouping by day. The
 * order must be stable, and status groups follow a fixed workflow sequence instead of input order.
 * Date groups are computed against a given current time.
 */
using TorteFen.Helpers;
using TorteFen.Models;
using Xunit;

namespace TorteFen.Tests;

public class DownloadSortingTests
{
    private static DownloadItem Item(string name, DownloadStatus status, long size, DateTimeOffset added) =>
        new() { FileName = name, Status = status, TotalBytes = size, Added = added };

    private static readonly DateTimeOffset Now = new(2024, 5, 10, 12, 0, 0, TimeSpan.Zero);

    [Fact]
    public void Size_sorts_both_ways_and_keeps_ties_in_input_order()
    {
        // a and c tie at 300 bytes, so in both directions they stay in input order a, c, while b
        // at 100 moves to the matching end.
        var a = Item("a.zip", DownloadStatus.Completed, 300, Now);
        var b = Item("b.zip", DownloadStatus.Completed, 100, Now);
        var c = Item("c.zip", DownloadStatus.Completed, 300, Now);

        Assert.Equal([b, a, c], DownloadSorting.Order([a, b, c], DownloadSortKey.Size, descending: false));
        Assert.Equal([a, c, b], DownloadSorting.Order([a, b, c], DownloadSortKey.Size, descending: true));
    }

    [Fact]
    public void Status_groups_come_in_workflow_order_and_keep_their_count_when_collapsed()
    {
        var done = Item("done.iso", DownloadStatus.Completed, 1, Now);
        var failed = Item("failed.iso", DownloadStatus.ErrorNeedsHuman, 1, Now);
        var running = Item("running.iso", DownloadStatus.Downloading, 1, Now);
        var done2 = Item("done2.iso", DownloadStatus.Completed, 1, Now);

        var groups = DownloadSorting.Group([done, failed, running, done2], DownloadGroupKey.Status);

        // Input order was completed, failed, downloading, completed; the groups come out as
        // downloading, failed, completed, and ErrorNeedsHuman lands under failed.
        Assert.Equal(["downloading", "failed", "completed"], groups.Select(g => g.Key));
        var completed = groups[2];
        Assert.Equal([done, done2], completed.Items);
        // Count is kept apart from Items, so clearing the list, as when a group is collapsed,
        // still leaves 2.
        completed.Items.Clear();
        Assert.Equal(2, completed.Count);
    }

    [Fact]
    public void Date_groups_split_by_local_day()
    {
        // A local DateTime makes the boundaries local days; passing now to Group makes the result
        // independent of the real clock.
        var now = new DateTime(2024, 5, 10, 12, 0, 0);
        var today = Item("t", DownloadStatus.Completed, 1, new DateTimeOffset(now.AddHours(-1)));
        var yesterday = Item("y", DownloadStatus.Completed, 1, new DateTimeOffset(now.AddDays(-1)));
        var old = Item("o", DownloadStatus.Completed, 1, new DateTimeOffset(now.AddDays(-30)));

        var groups = DownloadSorting.Group([old, yesterday, today], DownloadGroupKey.Date, now);

        Assert.Equal(["today", "yesterday", "earlier"], groups.Select(g => g.Key));
    }
}
