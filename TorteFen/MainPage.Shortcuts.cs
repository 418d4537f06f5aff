using System;
using System.Linq;
using Windows.System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media.Animation;
using TorteFen.Controls;
using TorteFen.Models;
namespace TorteFen
{
    public sealed partial class MainPage : Page
    {
        private void RegisterShortcut(VirtualKey key, VirtualKeyModifiers mods,
            Func<bool> action, bool textGuarded = false)
        {
            var accelerator = new KeyboardAccelerator { Key = key, Modifiers = mods };
            accelerator.Invoked += (_, e) =>
            {
                // Modal setup owns input: swallow every shortcut except Esc (Skip).
                if (SetupIsShowing && key != VirtualKey.Escape)
                {
                    e.Handled = true;
                    return;
                }
                // Text fields keep their native Ctrl shortcuts — never run or swallow.
                if (textGuarded && IsTextInputFocused()) return;
                e.Handled = action();
            };
            KeyboardAccelerators.Add(accelerator);
        }
        /// <summary>
        /// Runs <paramref name="act"/> over the selected downloads matching <paramref name="applies"/>.
        /// Returns false (handled = false) when the selection has no match, so the page can bubble the
        /// shortcut to the framework — preserving the cross-platform OS behavior.
        /// </summary>
        private bool WithSelection(Func<DownloadItem, bool> applies, Action<DownloadItem> act)
        {
            var targets = SelectedDownloads().Where(applies).ToList();
            foreach (var d in targets) act(d);
            return targets.Count > 0;
        }
        /// <summary>
        /// Esc backs the current layer out, innermost first: first-run → rail overlay → settings
        /// pane → queue selection. Returning false lets Esc bubble to the framework (cross-platform
        /// OS behavior) once nothing is selected.
        /// </summary>
        private bool OnEscapeShortcut()
        {
            if (SetupIsShowing)
            {
                if (FirstRunHost.Children.Count > 0 &&
                    FirstRunHost.Children[0] is FirstRunView carousel)
                {
                    carousel.Skip();
                }
                return true;
            }
            if (_railOverlay)
            {
                CloseRailOverlay();
                return true;
            }
            if (SettingsPane.Visibility == Visibility.Visible)
            {
                SetOverlayPane(false);
                return true;
            }
            if (SelectedDownloads().Count == 0) return false;
            DeselectAllVisible();
            return true;
        }
        private static int ScaleToDevice(int logical, double scale)
        {
            return (int)Math.Ceiling(logical * scale);
        }
        private static void Spring(DependencyObject target, string property, double from, double to, Storyboard storyboard)
        {
            var anim = new DoubleAnimation
            {
                From = from,
                To = to,
                Duration = new Duration(TimeSpan.FromMilliseconds(200)),
                EasingFunction = new CubicEase { EasingMode = EasingMode.EaseOut },
            };
            Storyboard.SetTarget(anim, target);
            Storyboard.SetTargetProperty(anim, property);
            storyboard.Children.Add(anim);
        }
    }
}
