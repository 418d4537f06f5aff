using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace TorteFen.Controls;

/// <summary>The list's right-click "command" flyout — a <see cref="CommandBarFlyout"/> drawn
/// from the SAME <see cref="ActionCatalog"/> as the inline <see cref="RowActionBar"/>, so a new
/// action needs no plumbing here. The configured <c>RowActions</c> lead; the extras follow.</summary>
public static class RowCommandFlyout
{
    public static CommandBarFlyout Build(DownloadItem item, ActionContext ctx)
    {
        var flyout = new CommandBarFlyout { Placement = FlyoutPlacementMode.BottomEdgeAlignedRight };
        var s = ctx.Vm.Settings;
        // Order comes from the settings string, not from RowActionBar's static list, so the menu
        // reflects the settings at the moment it opens.
        var actions = ActionCatalog.Parse(s.RowActions).Where(a => ActionCatalog.Get(a).Visibility(item) == Visibility.Visible).ToList();

        // The first three configured actions lead as primary commands; the rest follow.
        foreach (var a in actions.Take(3)) flyout.PrimaryCommands.Add(MakeButton(a));
        // For five visible actions, three are primary and two secondary.
        foreach (var a in actions.Skip(3)) flyout.SecondaryCommands.Add(MakeButton(a));
        // The separator is added only when configured actions exist in the secondary list, so the
        // extras never start with a stray divider.
        if (flyout.SecondaryCommands.Count > 0) flyout.SecondaryCommands.Add(new AppBarSeparator());
        // Copy link stays a universal escape hatch when not configured.
        if (!actions.Contains(DownloadAction.CopyLink)
            && ActionCatalog.Get(DownloadAction.CopyLink).Visibility(item) == Visibility.Visible)
            flyout.SecondaryCommands.Add(MakeButton(DownloadAction.CopyLink));

        // Curated extensions (editing, AI).
        var editTags = ctx.EditTags;
        if (editTags is not null)
            flyout.SecondaryCommands.Add(FaButton("\uF02C", "Ctx_EditTags", () => editTags(item)));
        // With no AI callback wired, AI is treated as off and no AI item appears.
        bool aiOn = ctx.AiAvailable?.Invoke() ?? false;
        void AddAi(bool fits, Action<DownloadItem>? cb, string glyph, string key)
        { if (fits && aiOn && cb is not null) flyout.SecondaryCommands.Add(FaButton(glyph, key, () => cb(item))); }
        // Each AI item needs all of: the item fits, the per-feature setting is on, AI is
        // available, and a callback is wired.
        AddAi(TransferEvidence.IsStruggling(item) && s.AiDiagnoseFailures, ctx.Diagnose, "\uF059", "Ctx_Diagnose");
        AddAi(MirrorCandidates.IsEligible(item) && s.AiFindMirrors, ctx.FindMirrors, "\uF0E7", "Ctx_FindMirrors");
        AddAi(!item.IsTorrent && s.AiSmartRename, ctx.SmartRename, "\uF0D0", "Ctx_SmartRename");
        AddAi(item.IsCompleted && !item.IsTorrent && s.AiSummarize, ctx.Summarize, "\uF15C", "Ctx_Summarize");
        AddAi(item.IsCompleted && !item.IsTorrent && s.AiSmartOrganize, ctx.Organize, "\uF07B", "Ctx_Organize");

        flyout.SecondaryCommands.Add(new AppBarButton
        {
            Label = Loc.Get("Ctx_Priority"),
            Icon = FaIcon("\uF024"),
            Flyout = PriorityFlyout(item, ctx),
        });
        flyout.SecondaryCommands.Add(new AppBarButton
        {
            Label = Loc.Get("Ctx_SpeedLimit"),
            Icon = FaIcon("\uF625"),
            Flyout = SpeedFlyout(item, ctx),
        });
        // A command closes the whole flyout (Uno leaves the primary bar open otherwise).
        foreach (var b in flyout.PrimaryCommands.Concat(flyout.SecondaryCommands).OfType<AppBarButton>().Where(b => b.Flyout is null))
            b.Click += (_, _) => flyout.Hide();

        ICommandBarElement MakeButton(DownloadAction a)
        {
            var d = ActionCatalog.Get(a);
            string label = d.Label?.Invoke(item) ?? ActionCatalog.DisplayName(a);
            // Font Awesome glyphs are drawn as such; the rest go through the Segoe mapping.
            var icon = d.IconFont ? FaIcon(d.Glyph(item)) : MappedIcon(d.Glyph(item));
            var btn = new AppBarButton { Label = label, Icon = icon };
            if (icon is not null)
                if (d.ToggleState(item) is not false) icon.Foreground = d.Brush(item);
            btn.Click += (_, _) => ActionCatalog.Get(a).Execute(item, ctx);
            return btn;
        }

        return flyout;
    }

    private static MenuFlyout PriorityFlyout(DownloadItem item, ActionContext ctx)
    {
        var menu = new MenuFlyout();
        foreach ((DownloadPriority p, string key) in new[] { (DownloadPriority.High, "Priority_High"), (DownloadPriority.Normal, "Priority_Normal"), (DownloadPriority.Low, "Priority_Low") })
        {
            // Exactly the current priority shows checked; a priority outside these three checks
            // none.
            var mi = new ToggleMenuFlyoutItem { Text = Loc.Get(key), IsChecked = item.Priority == p };
            // Each change is persisted at once, so the menu has no separate commit step.
            mi.Click += (_, _) => { item.Priority = p; ctx.Vm.Persist(); };
            menu.Items.Add(mi);
        }
        return menu;
    }

    private static MenuFlyout SpeedFlyout(DownloadItem item, ActionContext ctx)
    {
        var menu = new MenuFlyout();
        // Zero or any negative limit counts as unlimited; choosing it always stores 0.
        var unlimited = new ToggleMenuFlyoutItem { Text = Loc.Get("Speed_Unlimited"), IsChecked = item.SpeedLimitKB <= 0 };
        unlimited.Click += (_, _) => { item.SpeedLimitKB = 0; ctx.Vm.Persist(); };
        menu.Items.Add(unlimited);
        foreach (int kb in new[] { 256, 512, 1024, 2048, 5120, 10240 })
        {
            // Values are KB/s, e.g. 5120 becomes 5,242,880 bytes for formatting; a custom limit
            // not in this list checks no preset.
            var mi = new ToggleMenuFlyoutItem { Text = DownloadItem.FormatBytes(kb * 1024L) + "/s", IsChecked = item.SpeedLimitKB == kb };
            mi.Click += (_, _) => { item.SpeedLimitKB = kb; ctx.Vm.Persist(); };
            menu.Items.Add(mi);
        }
        // "Custom…" resolves through the owning page's handler; absent when the caller wired
        // none — never a dead item.
        if (ctx.SpeedLimitCustom is { } custom)
        {
            menu.Items.Add(new MenuFlyoutSeparator());
            var customItem = new MenuFlyoutItem { Text = Loc.Get("Speed_Custom") };
            customItem.Click += (_, _) => custom(item);
            menu.Items.Add(customItem);
        }
        return menu;
    }

    // Mapped icons carry no size of their own, so the CommandBar's own icon size applies.
    private static FontIcon MappedIcon(string segoe) => IconFont.Segoe(segoe, 0);
    private static FontIcon FaIcon(string glyph) => new() { FontFamily = IconFont.Family, Glyph = glyph, Foreground = (Microsoft.UI.Xaml.Media.Brush)Application.Current.Resources["AppIconBrush"] };
    private static AppBarButton FaButton(string glyph, string labelKey, Action onClick)
    {
        var b = new AppBarButton { Label = Loc.Get(labelKey), Icon = FaIcon(glyph) };
        b.Click += (_, _) => onClick();
        return b;
    }
}
