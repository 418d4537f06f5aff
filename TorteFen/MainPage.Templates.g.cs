#pragma warning disable 1591

namespace TorteFen
{
    public sealed partial class MainPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private static global::Microsoft.UI.Xaml.UIElement Build_Pag_ResΞ1_DatTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ1_DatTem().Build(__owner, __settings);
        }

        private static global::Microsoft.UI.Xaml.UIElement Build_Pag_ResΞ2_DatTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ2_DatTem().Build(__owner, __settings);
        }

        private static global::Microsoft.UI.Xaml.UIElement Build_Pag_ResΞ4_DatTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ4_DatTem().Build(__owner, __settings);
        }

        private static global::Microsoft.UI.Xaml.UIElement Build_PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_ItePanΞ0_ItePanTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_ItePanΞ0_ItePanTem().Build(__owner, __settings);
        }

        private static global::Microsoft.UI.Xaml.UIElement Build_PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_IteTemΞ0_DatTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_IteTemΞ0_DatTem().Build(__owner, __settings);
        }

        private static global::Microsoft.UI.Xaml.UIElement Build_PagΞ0_GriΞ2_GriΞ3_ScrVieΞ0_IteCon_IteTemΞ0_DatTem(global::System.Object __owner, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
        {
            return new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__PagΞ0_GriΞ2_GriΞ3_ScrVieΞ0_IteCon_IteTemΞ0_DatTem().Build(__owner, __settings);
        }

        private void __UpdateBindingsAndResources(global::Microsoft.UI.Xaml.FrameworkElement s, global::System.Object e)
        {
            Bindings.UpdateResources();
        }

        private global::Microsoft.UI.Xaml.Controls.Button AddButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_AddButtonSubject.ElementInstance;
            set => _AddButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock AddButtonLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_AddButtonLabelSubject.ElementInstance;
            set => _AddButtonLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border AgentPill
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_AgentPillSubject.ElementInstance;
            set => _AgentPillSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock AgentPillIcon
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_AgentPillIconSubject.ElementInstance;
            set => _AgentPillIconSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock AgentPillText
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_AgentPillTextSubject.ElementInstance;
            set => _AgentPillTextSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel CaptionButtons
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_CaptionButtonsSubject.ElementInstance;
            set => _CaptionButtonsSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button ClearButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_ClearButtonSubject.ElementInstance;
            set => _ClearButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock ClearButtonLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_ClearButtonLabelSubject.ElementInstance;
            set => _ClearButtonLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button CloseButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_CloseButtonSubject.ElementInstance;
            set => _CloseButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Shapes.Path CloseGlyph
        {
            get => (global::Microsoft.UI.Xaml.Shapes.Path)_CloseGlyphSubject.ElementInstance;
            set => _CloseGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid CommandRow
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_CommandRowSubject.ElementInstance;
            set => _CommandRowSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button CompactButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_CompactButtonSubject.ElementInstance;
            set => _CompactButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock CompactButtonIcon
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_CompactButtonIconSubject.ElementInstance;
            set => _CompactButtonIconSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid ContentRoot
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_ContentRootSubject.ElementInstance;
            set => _ContentRootSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button CreateTorrentButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_CreateTorrentButtonSubject.ElementInstance;
            set => _CreateTorrentButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button DeleteSelectedButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_DeleteSelectedButtonSubject.ElementInstance;
            set => _DeleteSelectedButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid DetailPane
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_DetailPaneSubject.ElementInstance;
            set => _DetailPaneSubject.ElementInstance = value;
        }

        private global::Uno.Toolkit.UI.ShadowContainer DetailPaneShadow
        {
            get => (global::Uno.Toolkit.UI.ShadowContainer)_DetailPaneShadowSubject.ElementInstance;
            set => _DetailPaneShadowSubject.ElementInstance = value;
        }

        private global::TorteFen.Controls.DownloadDetailsView DetailsView
        {
            get => (global::TorteFen.Controls.DownloadDetailsView)_DetailsViewSubject.ElementInstance;
            set => _DetailsViewSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.GridView DownloadsCards
        {
            get => (global::Microsoft.UI.Xaml.Controls.GridView)_DownloadsCardsSubject.ElementInstance;
            set => _DownloadsCardsSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ScrollViewer DownloadsCardsGrouped
        {
            get => (global::Microsoft.UI.Xaml.Controls.ScrollViewer)_DownloadsCardsGroupedSubject.ElementInstance;
            set => _DownloadsCardsGroupedSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ListView DownloadsList
        {
            get => (global::Microsoft.UI.Xaml.Controls.ListView)_DownloadsListSubject.ElementInstance;
            set => _DownloadsListSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.FontIcon DropGlyph
        {
            get => (global::Microsoft.UI.Xaml.Controls.FontIcon)_DropGlyphSubject.ElementInstance;
            set => _DropGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border DropOverlay
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_DropOverlaySubject.ElementInstance;
            set => _DropOverlaySubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock DropTip
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_DropTipSubject.ElementInstance;
            set => _DropTipSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock DropTitle
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_DropTitleSubject.ElementInstance;
            set => _DropTitleSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.FontIcon EmptyGlyph
        {
            get => (global::Microsoft.UI.Xaml.Controls.FontIcon)_EmptyGlyphSubject.ElementInstance;
            set => _EmptyGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock EmptyHint
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_EmptyHintSubject.ElementInstance;
            set => _EmptyHintSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel EmptyPanel
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_EmptyPanelSubject.ElementInstance;
            set => _EmptyPanelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock EmptyTitle
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_EmptyTitleSubject.ElementInstance;
            set => _EmptyTitleSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border FeedsBadge
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_FeedsBadgeSubject.ElementInstance;
            set => _FeedsBadgeSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock FeedsBadgeText
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_FeedsBadgeTextSubject.ElementInstance;
            set => _FeedsBadgeTextSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button FilterButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_FilterButtonSubject.ElementInstance;
            set => _FilterButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock FilterButtonIcon
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_FilterButtonIconSubject.ElementInstance;
            set => _FilterButtonIconSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel FilterChipsBar
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_FilterChipsBarSubject.ElementInstance;
            set => _FilterChipsBarSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ItemsControl FilterChipsList
        {
            get => (global::Microsoft.UI.Xaml.Controls.ItemsControl)_FilterChipsListSubject.ElementInstance;
            set => _FilterChipsListSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button FilterClearAll
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_FilterClearAllSubject.ElementInstance;
            set => _FilterClearAllSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.MenuFlyout FilterMenu
        {
            get => (global::Microsoft.UI.Xaml.Controls.MenuFlyout)_FilterMenuSubject.ElementInstance;
            set => _FilterMenuSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button FinishSegment
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_FinishSegmentSubject.ElementInstance;
            set => _FinishSegmentSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock FinishSegmentText
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_FinishSegmentTextSubject.ElementInstance;
            set => _FinishSegmentTextSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid FirstRunHost
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_FirstRunHostSubject.ElementInstance;
            set => _FirstRunHostSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ItemsControl GroupedCardsHost
        {
            get => (global::Microsoft.UI.Xaml.Controls.ItemsControl)_GroupedCardsHostSubject.ElementInstance;
            set => _GroupedCardsHostSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border IncognitoPill
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_IncognitoPillSubject.ElementInstance;
            set => _IncognitoPillSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock IncognitoPillText
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_IncognitoPillTextSubject.ElementInstance;
            set => _IncognitoPillTextSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border ListSurface
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_ListSurfaceSubject.ElementInstance;
            set => _ListSurfaceSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel ListToolbar
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_ListToolbarSubject.ElementInstance;
            set => _ListToolbarSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button MaximizeButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_MaximizeButtonSubject.ElementInstance;
            set => _MaximizeButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Shapes.Path MaximizeGlyph
        {
            get => (global::Microsoft.UI.Xaml.Shapes.Path)_MaximizeGlyphSubject.ElementInstance;
            set => _MaximizeGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button MinimizeButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_MinimizeButtonSubject.ElementInstance;
            set => _MinimizeButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Shapes.Path MinimizeGlyph
        {
            get => (global::Microsoft.UI.Xaml.Shapes.Path)_MinimizeGlyphSubject.ElementInstance;
            set => _MinimizeGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button NavDownloads
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_NavDownloadsSubject.ElementInstance;
            set => _NavDownloadsSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavDownloadsLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavDownloadsLabelSubject.ElementInstance;
            set => _NavDownloadsLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border NavDownloadsPill
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_NavDownloadsPillSubject.ElementInstance;
            set => _NavDownloadsPillSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button NavExit
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_NavExitSubject.ElementInstance;
            set => _NavExitSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavExitLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavExitLabelSubject.ElementInstance;
            set => _NavExitLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button NavFeeds
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_NavFeedsSubject.ElementInstance;
            set => _NavFeedsSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavFeedsLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavFeedsLabelSubject.ElementInstance;
            set => _NavFeedsLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border NavFeedsPill
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_NavFeedsPillSubject.ElementInstance;
            set => _NavFeedsPillSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button NavIncognito
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_NavIncognitoSubject.ElementInstance;
            set => _NavIncognitoSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavIncognitoIcon
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavIncognitoIconSubject.ElementInstance;
            set => _NavIncognitoIconSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavIncognitoLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavIncognitoLabelSubject.ElementInstance;
            set => _NavIncognitoLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid NavRail
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_NavRailSubject.ElementInstance;
            set => _NavRailSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button NavSettings
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_NavSettingsSubject.ElementInstance;
            set => _NavSettingsSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock NavSettingsLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_NavSettingsLabelSubject.ElementInstance;
            set => _NavSettingsLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border NavSettingsPill
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_NavSettingsPillSubject.ElementInstance;
            set => _NavSettingsPillSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel NavViewsList
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_NavViewsListSubject.ElementInstance;
            set => _NavViewsListSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border OverlayCard
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_OverlayCardSubject.ElementInstance;
            set => _OverlayCardSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ContentControl OverlayCommandHost
        {
            get => (global::Microsoft.UI.Xaml.Controls.ContentControl)_OverlayCommandHostSubject.ElementInstance;
            set => _OverlayCommandHostSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock PageTitle
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_PageTitleSubject.ElementInstance;
            set => _PageTitleSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button PauseAllButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_PauseAllButtonSubject.ElementInstance;
            set => _PauseAllButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ColumnDefinition RailColumn
        {
            get => (global::Microsoft.UI.Xaml.Controls.ColumnDefinition)_RailColumnSubject.ElementInstance;
            set => _RailColumnSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Border RailOverlayScrim
        {
            get => (global::Microsoft.UI.Xaml.Controls.Border)_RailOverlayScrimSubject.ElementInstance;
            set => _RailOverlayScrimSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button RailToggleButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_RailToggleButtonSubject.ElementInstance;
            set => _RailToggleButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Shapes.Path RestoreGlyph
        {
            get => (global::Microsoft.UI.Xaml.Shapes.Path)_RestoreGlyphSubject.ElementInstance;
            set => _RestoreGlyphSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button ResumeAllButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_ResumeAllButtonSubject.ElementInstance;
            set => _ResumeAllButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid RootHost
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_RootHostSubject.ElementInstance;
            set => _RootHostSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button SaveViewButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_SaveViewButtonSubject.ElementInstance;
            set => _SaveViewButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.AutoSuggestBox SearchBox
        {
            get => (global::Microsoft.UI.Xaml.Controls.AutoSuggestBox)_SearchBoxSubject.ElementInstance;
            set => _SearchBoxSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.ContentControl SettingsHost
        {
            get => (global::Microsoft.UI.Xaml.Controls.ContentControl)_SettingsHostSubject.ElementInstance;
            set => _SettingsHostSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid SettingsPane
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_SettingsPaneSubject.ElementInstance;
            set => _SettingsPaneSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock SettingsTitle
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_SettingsTitleSubject.ElementInstance;
            set => _SettingsTitleSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button SortButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_SortButtonSubject.ElementInstance;
            set => _SortButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.MenuFlyout SortMenu
        {
            get => (global::Microsoft.UI.Xaml.Controls.MenuFlyout)_SortMenuSubject.ElementInstance;
            set => _SortMenuSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock StatusBar
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_StatusBarSubject.ElementInstance;
            set => _StatusBarSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid StatusStrip
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_StatusStripSubject.ElementInstance;
            set => _StatusStripSubject.ElementInstance = value;
        }

        private global::Uno.Toolkit.UI.ShadowCollection SurfaceShadow
        {
            get => (global::Uno.Toolkit.UI.ShadowCollection)_SurfaceShadowSubject.ElementInstance;
            set => _SurfaceShadowSubject.ElementInstance = value;
        }

        private WindowChromeRegion TitleDragRegion
        {
            get => (WindowChromeRegion)_TitleDragRegionSubject.ElementInstance;
            set => _TitleDragRegionSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.StackPanel TitleIdentity
        {
            get => (global::Microsoft.UI.Xaml.Controls.StackPanel)_TitleIdentitySubject.ElementInstance;
            set => _TitleIdentitySubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Grid TopStrip
        {
            get => (global::Microsoft.UI.Xaml.Controls.Grid)_TopStripSubject.ElementInstance;
            set => _TopStripSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button ViewButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_ViewButtonSubject.ElementInstance;
            set => _ViewButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.MenuFlyout ViewMenu
        {
            get => (global::Microsoft.UI.Xaml.Controls.MenuFlyout)_ViewMenuSubject.ElementInstance;
            set => _ViewMenuSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button WhenDoneButton
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_WhenDoneButtonSubject.ElementInstance;
            set => _WhenDoneButtonSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock WhenDoneLabel
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_WhenDoneLabelSubject.ElementInstance;
            set => _WhenDoneLabelSubject.ElementInstance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.MenuFlyout WhenDoneMenu
        {
            get => (global::Microsoft.UI.Xaml.Controls.MenuFlyout)_WhenDoneMenuSubject.ElementInstance;
            set => _WhenDoneMenuSubject.ElementInstance = value;
        }

        private DownloadRowTemplateSelector _component_0
        {
            get => (DownloadRowTemplateSelector)_component_0_Holder.Instance;
            set => _component_0_Holder.Instance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.TextBlock _component_1
        {
            get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_component_1_Holder.Instance;
            set => _component_1_Holder.Instance = value;
        }

        private global::Microsoft.UI.Xaml.Controls.Button _component_10
        {
            get => (global::Microsoft.UI.Xaml.Controls.Button)_component_10_Holder.Instance;
            set => _component_10_Holder.Instance = value;
        }
    }
}
