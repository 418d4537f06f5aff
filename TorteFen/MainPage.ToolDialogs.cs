/*
 * Decides which toolbar actions are enabled, routes the tool-dialog buttons through an extension
 * check before their dialogs open, and builds two pieces of UI in code. The tag editor edits a
 * caller-owned list in place, and its nested helpers redraw the committed rows and the suggestions
 * after every change. The second partial block creates the title-bar controls, wires their click
 * handlers and splices them into the root grid from the parameterless constructor.
 */
using CommunityToolkit.WinUI.Controls;
using TorteFen.Helpers;
using TorteFen.Models;
using TorteFen.Services;
using Microsoft.UI;
using Microsoft.UI.Input;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using Uno.Extensions;

namespace TorteFen;

public sealed partial class MainPage : Page
{
	/// <summary>
	/// Reports whether an action has anything to act on; any action not listed falls through to
	/// true. Resume is also enabled while FinishAction is anything other than "Nothing", even with
	/// no queued or paused download.
	/// </summary>
	private bool CanExecuteAction(DownloadAction a)
	{
		return a switch
		{
			DownloadAction.StopAll => ViewModel.Downloads.Any(d => d.Status is DownloadStatus.Downloading or DownloadStatus.Seeding),
			DownloadAction.Resume => ViewModel.FinishAction != "Nothing"
				|| ViewModel.Downloads.Any(d => d.Status is DownloadStatus.Queued or DownloadStatus.Paused),
			DownloadAction.ResumePaused => ViewModel.Downloads.Any(d => d.Status == DownloadStatus.Paused),
			DownloadAction.RetryFailed => ViewModel.Downloads.Any(d => d.Status == DownloadStatus.Failed),
			DownloadAction.ResumeSelected => ViewModel.VisibleDownloads.Any(d => d.IsSelected),
			_ => true,
		};
	}

	private async System.Threading.Tasks.Task ExecuteWithExtensionCheckAsync(Action action, Func<bool> canCommit)
	{
		// canCommit runs synchronously and its result is wrapped in a completed Task, so every
		// dialog's check fits the async callback that ExtensionIntent.WithCheckAsync takes along
		// with the add-download intent.
		System.Threading.Tasks.Task<bool> proceed() => System.Threading.Tasks.Task.FromResult(canCommit());
		await Services.ExtensionIntent.WithCheckAsync(
			XamlRoot, Services.ExtensionIntent.OfDownloadAdd, proceed, action);
	}

	private static void GuardPrimaryButton(ContentDialog dlg, Func<bool> guard)
	{
		// Setting Cancel keeps the dialog open whenever guard returns false, so invalid input
		// blocks the primary button instead of closing the dialog.
		dlg.PrimaryButtonClick += (a, e) => e.Cancel = !guard();
	}

	/// <summary>
	/// Limits and port verification pass a check that is always true; Add and Pack use their own
	/// proceed checks.
	/// </summary>
	private async void ShowLimitsDialog_Click(object sender, RoutedEventArgs e)
		=> await ExecuteWithExtensionCheckAsync(ShowLimitsDialog, () => true);
	private async void ShowAddDialog_Click(object sender, RoutedEventArgs e)
		=> await ExecuteWithExtensionCheckAsync(ShowAddDialog, CanProceedWithAddDialog);
	private async void ShowPackDialog_Click(object sender, RoutedEventArgs e)
		=> await ExecuteWithExtensionCheckAsync(ShowPackDialog, CanProceedWithPackDialog);
	private async void ShowPortVerifyDialog_Click(object sender, RoutedEventArgs e)
		=> await ExecuteWithExtensionCheckAsync(ShowPortVerifyDialog, () => true);

	private static async System.Threading.Tasks.Task ShowMessageAsync(string title, string msg, XamlRoot xr)
	{
		// A ContentDialog needs a XamlRoot before it can be shown, so the caller passes its own.
		var d = new ContentDialog { Title = title, Content = msg, CloseButtonText = Loc.Get("Common_OK"), XamlRoot = xr };
		await d.ShowAsync();
	}

	/// <summary>
	/// Tag input with auto-complete: committed tags are listed with a button that
	/// removes them, typing suggests tags already in use that are not chosen yet
	/// (Enter commits free text as well).
	/// </summary>
	private StackPanel BuildTagEditor(List<string> current)
	{
		// current is edited in place, so the caller's list already holds the result when the
		// editor closes; the input sits above the tag list.
		var root = new StackPanel { Spacing = 8 };

		// Committed tags, in order.
		var list = new StackPanel { Spacing = 4 };

		var input = new AutoSuggestBox
		{
			PlaceholderText = Loc.Get("Class_TagPlaceholder"),
			HorizontalAlignment = HorizontalAlignment.Stretch,
		};
		Services.CrispScroll.Tune(list);

		void RefreshSuggestions()
		{
			// Null text counts as an empty query, and an empty query lists every known tag not yet
			// chosen. Both filters ignore case: with "Video" chosen and query "vi", "video" is
			// hidden and "Vinyl" stays.
			var q = input.Text?.Trim() ?? "";
			input.ItemsSource = ViewModel.AllKnownTags()
				.Where(t => !current.Contains(t, StringComparer.OrdinalIgnoreCase))
				.Where(t => q.Length == 0 || t.Contains(q, StringComparison.OrdinalIgnoreCase))
				.ToList();
		}

		void Rebuild()
		{
			list.Children.Clear();
			// An empty list shows a dimmed placeholder row instead of nothing.
			if (current.Count == 0)
			{
				list.Children.Add(new TextBlock { Text = Loc.Get("Tags_None"), Opacity = 0.6 });
				return;
			}
			foreach (var t in current)
			{
				var row = new Grid();
				row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

				var label = new TextBlock { Text = t, VerticalAlignment = VerticalAlignment.Center };

				// Clicking removes the tag.
				var remove = new Button
				{
					Content = IconFont.Fa("", 12),
					Background = new SolidColorBrush(Colors.Transparent),
					BorderThickness = new Thickness(0),
					Padding = new Thickness(6, 2, 6, 2),
				};
				var captured = t;
				// Rows and suggestions are both refreshed, so a removed tag can be suggested
				// again.
				remove.Click += (_, __) => { current.Remove(captured); Rebuild(); RefreshSuggestions(); };

				Grid.SetColumn(label, 0);
				Grid.SetColumn(remove, 1);
				row.Children.Add(label);
				row.Children.Add(remove);
				list.Children.Add(row);
			}
		}

		void Commit(string raw)
		{
			// Whitespace is trimmed and blank input is ignored; a tag already present under any
			// casing is not added twice, so "Music" after "music" only clears the box.
			var t = raw?.Trim();
			if (string.IsNullOrEmpty(t)) return;
			if (!current.Contains(t, StringComparer.OrdinalIgnoreCase))
				current.Add(t);
			input.Text = string.Empty;
			Rebuild();
			RefreshSuggestions();
		}

		input.TextChanged += (_, a) =>
		{
			// Only typing refreshes here; programmatic changes such as the clear in Commit skip
			// this, and Commit refreshes by itself.
			if (a.Reason == AutoSuggestionBoxTextChangeReason.UserInput)
				RefreshSuggestions();
		};
		// A chosen suggestion wins over the typed text; with none chosen, the free text is
		// committed.
		input.QuerySubmitted += (_, a) => Commit(a.ChosenSuggestion as string ?? a.QueryText);

		// Both views are filled once up front so current tags and suggestions show before any
		// input.
		Rebuild();
		RefreshSuggestions();
		root.Children.Add(input);
		root.Children.Add(list);
		return root;
	}

}

public sealed partial class MainPage : Page
{
	/// <summary>
	/// Title-bar and chrome elements created in code by BuildChrome; they stay null until it runs.
	/// </summary>
	private Uno.Toolkit.UI.ShadowCollection SurfaceShadow;
	private DownloadRowTemplateSelector _rowTemplateSelector;
	private ColumnDefinition RailColumn;
	private WindowChromeRegion TitleDragRegion;
	private Button RailToggleButton;
	private StackPanel TitleIdentity;
	private AutoSuggestBox SearchBox;
	private TextBlock AddButtonLabel;
	private Button AddButton;
	private Microsoft.UI.Xaml.Shapes.Path MinimizeGlyph;
	private Button MinimizeButton;
	private Microsoft.UI.Xaml.Shapes.Path MaximizeGlyph;
	private Microsoft.UI.Xaml.Shapes.Path RestoreGlyph;
	private Button MaximizeButton;
	private Microsoft.UI.Xaml.Shapes.Path CloseGlyph;
	private Button CloseButton;
	private StackPanel CaptionButtons;
	private Grid TopStrip;
	private Border NavDownloadsPill;

	public MainPage()
	{
		InitializeComponent();
		// BuildChrome needs the root Grid that InitializeComponent sets as Content, so it must run
		// after it.
		BuildChrome();
	}

	/// <summary>
	/// Casts an app-level resource; a resource of another type throws InvalidCastException.
	/// </summary>
	private static T Resource<T>(string key) => (T)Application.Current.Resources[key];

	private void BuildChrome()
	{
		SurfaceShadow = new Uno.Toolkit.UI.ShadowCollection
		{
			new Uno.Toolkit.UI.Shadow { BlurRadius = 18, OffsetY = 4, Opacity = 0.28, Spread = 0, Color = Colors.Black },
		};

		_rowTemplateSelector = new DownloadRowTemplateSelector
		{
			HeaderTemplate = Resource<DataTemplate>("GroupHeaderRowTemplate"),
			RowTemplate = Resource<DataTemplate>("DownloadRowTemplate"),
		};

		RailColumn = new ColumnDefinition();
		TitleDragRegion = new WindowChromeRegion();

		RailToggleButton = new Button
		{
			Style = Resource<Style>("ToolbarButtonStyle"),
			Content = new TextBlock { FontFamily = Resource<FontFamily>("FileTypeFont") },
		};
		RailToggleButton.Click += RailToggleButton_Click;

		TitleIdentity = new StackPanel
		{
			Children =
			{
				RailToggleButton,
				new TextBlock
				{
					FontFamily = Resource<FontFamily>("FileTypeFont"),
					Foreground = Resource<Brush>("AppIconBrush"),
				},
			},
		};

		SearchBox = new AutoSuggestBox();
		SearchBox.TextChanged += SearchBox_TextChanged;

		AddButtonLabel = new TextBlock();
		AddButton = new Button
		{
			Style = Resource<Style>("AccentButtonStyle"),
			Content = new StackPanel
			{
				Children =
				{
					new TextBlock { FontFamily = Resource<FontFamily>("FileTypeFont") },
					AddButtonLabel,
				},
			},
		};
		AddButton.Click += ShowAddDialog_Click;

		MinimizeGlyph = new Microsoft.UI.Xaml.Shapes.Path { Stroke = Resource<Brush>("TextFillColorPrimaryBrush") };
		MinimizeButton = new Button { Style = Resource<Style>("CaptionButtonStyle"), Content = MinimizeGlyph };
		MinimizeButton.Click += MinimizeButton_Click;

		MaximizeGlyph = new Microsoft.UI.Xaml.Shapes.Path { Stroke = Resource<Brush>("TextFillColorPrimaryBrush") };
		RestoreGlyph = new Microsoft.UI.Xaml.Shapes.Path { Stroke = Resource<Brush>("TextFillColorPrimaryBrush") };
		MaximizeButton = new Button
		{
			Style = Resource<Style>("CaptionButtonStyle"),
			Content = new Grid { Children = { MaximizeGlyph, RestoreGlyph } },
		};
		MaximizeButton.Click += MaximizeButton_Click;

		CloseGlyph = new Microsoft.UI.Xaml.Shapes.Path { Stroke = Resource<Brush>("TextFillColorPrimaryBrush") };
		CloseButton = new Button { Style = Resource<Style>("CaptionButtonStyle"), Content = CloseGlyph };
		CloseButton.Click += CloseButton_Click;

		CaptionButtons = new StackPanel { Children = { MinimizeButton, MaximizeButton, CloseButton } };

		TopStrip = new Grid
		{
			Children =
			{
				TitleDragRegion,
				TitleIdentity,
				SearchBox,
				new StackPanel { Children = { AddButton, CaptionButtons } },
			},
		};
		Grid.SetColumnSpan(TopStrip, 3);

		NavDownloadsPill = new Border();

		// When Content is not a Grid the controls are built but never attached.
		if (Content is Grid root)
		{
			// The rail column becomes column 0, shifting the markup's columns right by one;
			// TopStrip goes first among the children and the pill is appended last.
			root.ColumnDefinitions.Insert(0, RailColumn);
			root.Children.Insert(0, TopStrip);
			root.Children.Add(NavDownloadsPill);
		}
	}
}
