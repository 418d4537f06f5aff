namespace CommunityToolkit.WinUI.Controls.SettingsControlsRns.__Resources
{
	internal partial class _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1
	{
		private sealed partial class HeaderSwitchTemplateScope
		{
			public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 __that;
			public _SettingsCard_c8d62888142ad394c029f73c3890f808_SettingsCardRDSC1 nameScopeOwner;

			internal object CreateHeaderContentPresenter()
			{
				var presenter = new global::Microsoft.UI.Xaml.Controls.ContentPresenter();
				presenter.IsParsing = true;
				presenter.Name = "HeaderContentPresenter";
				presenter.VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Top;
				presenter.IsHitTestVisible = false;
				presenter.TextWrapping = global::Microsoft.UI.Xaml.TextWrapping.Wrap;
				presenter.Visibility = global::Microsoft.UI.Xaml.Visibility.Collapsed;
				return SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.SettingsCard_c8d62888142ad394c029f73c3890f808_XamlApply(
					presenter,
					new SettingsCard_c8d62888142ad394c029f73c3890f808XamlApplyExtensions.XamlApplyHandler5(ApplyHeaderContentPresenter));
			}

			internal void ApplyHeaderContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				__that._component_0 = presenter;
				nameScopeOwner.__nameScope.RegisterName("HeaderContentPresenter", presenter);
				__that.HeaderContentPresenter = presenter;
				global::Microsoft.UI.Xaml.Controls.Grid.SetRow(presenter, 0);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(presenter, global::Microsoft.UI.Xaml.FrameworkElement.MarginProperty, "ToggleSwitchTopHeaderMargin", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
				presenter.SetBinding(global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentProperty, CreateTemplatedParentBinding("Header"));
				presenter.SetBinding(global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentTemplateProperty, CreateTemplatedParentBinding("HeaderTemplate"));
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(presenter, global::Microsoft.UI.Xaml.Controls.ContentPresenter.ForegroundProperty, "ToggleSwitchHeaderForeground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(presenter, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
				presenter.CreationComplete();
			}

			internal void ApplyHeaderContentPresenterStub(global::Microsoft.UI.Xaml.ElementStub stub)
			{
				stub.Name = "HeaderContentPresenter";
				nameScopeOwner._HeaderContentPresenterSubject.ElementInstance = stub;
				stub.Visibility = global::Microsoft.UI.Xaml.Visibility.Collapsed;
			}

			internal void ApplySwitchAreaGrid(global::Microsoft.UI.Xaml.Controls.Grid grid)
			{
				__that._component_1 = grid;
				nameScopeOwner.__nameScope.RegisterName("SwitchAreaGrid", grid);
				__that.SwitchAreaGrid = grid;
				global::Microsoft.UI.Xaml.Controls.Grid.SetRowSpan(grid, 3);
				global::Microsoft.UI.Xaml.Controls.Grid.SetColumnSpan(grid, 3);
				global::Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(grid, global::Microsoft.UI.Xaml.Controls.Panel.BackgroundProperty, "ToggleSwitchContainerBackground", true, false, GlobalStaticResources.ResourceDictionarySingleton__SettingsCard_c8d62888142ad394c029f73c3890f808.GetParseContext());
				grid.SetBinding(global::Microsoft.UI.Xaml.Controls.Grid.CornerRadiusProperty, CreateTemplatedParentBinding("CornerRadius"));
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(grid, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
				grid.CreationComplete();
			}

			internal void ApplyOffContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				nameScopeOwner.__nameScope.RegisterName("OffContentPresenter", presenter);
				__that.OffContentPresenter = presenter;
				ApplyToggleContentPresenter(presenter, "OffContent", "OffContentTemplate");
			}

			internal void ApplyOnContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter)
			{
				nameScopeOwner.__nameScope.RegisterName("OnContentPresenter", presenter);
				__that.OnContentPresenter = presenter;
				ApplyToggleContentPresenter(presenter, "OnContent", "OnContentTemplate");
			}

			private static void ApplyToggleContentPresenter(global::Microsoft.UI.Xaml.Controls.ContentPresenter presenter, string contentPath, string contentTemplatePath)
			{
				global::Microsoft.UI.Xaml.Controls.Grid.SetRowSpan(presenter, 3);
				presenter.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.HorizontalAlignmentProperty, CreateTemplatedParentBinding("HorizontalContentAlignment"));
				presenter.SetBinding(global::Microsoft.UI.Xaml.FrameworkElement.VerticalAlignmentProperty, CreateTemplatedParentBinding("VerticalContentAlignment"));
				presenter.SetBinding(global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentProperty, CreateTemplatedParentBinding(contentPath));
				presenter.SetBinding(global::Microsoft.UI.Xaml.Controls.ContentPresenter.ContentTemplateProperty, CreateTemplatedParentBinding(contentTemplatePath));
				presenter.SetBinding(global::Microsoft.UI.Xaml.Controls.ContentPresenter.ForegroundProperty, CreateTemplatedParentBinding("Foreground"));
				global::Uno.UI.FrameworkElementHelper.SetBaseUri(presenter, __baseUri_SettingsCard_c8d62888142ad394c029f73c3890f808);
				presenter.CreationComplete();
			}

			private static global::Microsoft.UI.Xaml.Data.Binding CreateTemplatedParentBinding(string path)
			{
				return new global::Microsoft.UI.Xaml.Data.Binding
				{
					Path = new global::Microsoft.UI.Xaml.PropertyPath(path),
					RelativeSource = new global::Microsoft.UI.Xaml.Data.RelativeSource(global::Microsoft.UI.Xaml.Data.RelativeSourceMode.TemplatedParent)
				};
			}
		}
	}
}
