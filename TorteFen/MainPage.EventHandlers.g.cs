#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding
namespace TorteFen
{
    public sealed partial class MainPage : global::Microsoft.UI.Xaml.Controls.Page
    {
        private partial class __MainPage_0b1e836254d24d9396ea4ca96ad9c24d
        {
            public partial class __Pag_ResΞ1_DatTem
            {
                global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
                private global::Microsoft.UI.Xaml.Controls.FontIcon _component_0 
                {
                    get => (global::Microsoft.UI.Xaml.Controls.FontIcon)_component_0_Holder.Instance;
                    set => _component_0_Holder.Instance = value;
                }
                
                private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_0_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isRoot: true);
                private global::Microsoft.UI.Xaml.Controls.TextBlock _component_1 
                {
                    get => (global::Microsoft.UI.Xaml.Controls.TextBlock)_component_1_Holder.Instance;
                    set => _component_1_Holder.Instance = value;
                }
                
                private global::Microsoft.UI.Xaml.Markup.ComponentHolder _component_1_Holder = new global::Microsoft.UI.Xaml.Markup.ComponentHolder(isRoot: true);

                public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
                {
                    var __that = this;
                    this.__ResourceOwner_1 = __ResourceOwner_1;
                    @__Pag_ResΞ1_DatTem nameScopeOwner = this;
                    
                    __rootInstance = global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(
                        new global::Microsoft.UI.Xaml.Controls.Grid() /* <Grid> */
                        {
                            IsParsing = true,
                            Background = new global::Microsoft.UI.Xaml.Media.SolidColorBrush(global::Microsoft.UI.Colors.Transparent),
                            Padding = new global::Microsoft.UI.Xaml.Thickness(4,12,16,6),
                            ColumnSpacing = 8,
                            ColumnDefinitions =
                            {
                                new global::Microsoft.UI.Xaml.Controls.ColumnDefinition() /* <ColumnDefinition> */
                                {
                                    Width = new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Auto),
                                },
                                new global::Microsoft.UI.Xaml.Controls.ColumnDefinition() /* <ColumnDefinition> */
                                {
                                    Width = new global::Microsoft.UI.Xaml.GridLength(1, global::Microsoft.UI.Xaml.GridUnitType.Star),
                                },
                            },
                            Children =
                            {
                                global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(new global::Microsoft.UI.Xaml.Controls.FontIcon() /* Name:_fontIcon <FontIcon> */ 
                                {
                                    IsParsing = true,
                                    FontSize = 11,
                                    VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center,
                                },
                                    _fontIcon =>
                                    {
                                        __that._component_0 = _fontIcon;
                                        ((global::Microsoft.UI.Xaml.UIElement)_fontIcon).SetValue(global::Microsoft.UI.Xaml.Controls.Grid.ColumnProperty, 0);
                                        Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(_fontIcon, global::Microsoft.UI.Xaml.Controls.FontIcon.FontFamilyProperty, "FileTypeFont", isThemeResourceExtension: false, isHotReloadSupported: false, context: GlobalStaticResources.__ParseContext_);
                                        ((global::Microsoft.UI.Xaml.UIElement)_fontIcon).SetBinding(
                                                                        global::Microsoft.UI.Xaml.Controls.FontIcon.GlyphProperty,
                                                                        new Microsoft.UI.Xaml.Data.Binding {
                                                                            Converter = ((global::Microsoft.UI.Xaml.Data.IValueConverter)Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("GroupHeaderChevronConverter", typeof(global::Microsoft.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_))
                                                                        }
                                                                    );
                                        Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(_fontIcon, global::Microsoft.UI.Xaml.Controls.IconElement.ForegroundProperty, "TextFillColorSecondaryBrush", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.__ParseContext_);
                                        Uno.UI.FrameworkElementHelper.SetBaseUri(_fontIcon, "ms-appx:///MainPage.xaml");
                                        _fontIcon.CreationComplete();
                                    }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(global::Microsoft.UI.Xaml.Controls.FontIcon) */,
                                global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(new global::Microsoft.UI.Xaml.Controls.TextBlock() /* Name:_groupLabel <TextBlock> */ 
                                {
                                    IsParsing = true,
                                    FontSize = 13,
                                    FontWeight = global::Microsoft.UI.Text.FontWeights.SemiBold,
                                    VerticalAlignment = global::Microsoft.UI.Xaml.VerticalAlignment.Center,
                                },
                                    _groupLabel =>
                                    {
                                        __that._component_1 = _groupLabel;
                                        ((global::Microsoft.UI.Xaml.UIElement)_groupLabel).SetValue(global::Microsoft.UI.Xaml.Controls.Grid.ColumnProperty, 1);
                                        ((global::Microsoft.UI.Xaml.UIElement)_groupLabel).SetBinding(
                                                                        global::Microsoft.UI.Xaml.Controls.TextBlock.TextProperty,
                                                                        new Microsoft.UI.Xaml.Data.Binding {
                                                                            Converter = ((global::Microsoft.UI.Xaml.Data.IValueConverter)Uno.UI.ResourceResolverSingleton.Instance.ResolveResourceStatic("GroupHeaderTextConverter", typeof(global::Microsoft.UI.Xaml.Data.IValueConverter), GlobalStaticResources.__ParseContext_))
                                                                        }
                                                                    );
                                        Uno.UI.ResourceResolverSingleton.Instance.ApplyResource(_groupLabel, global::Microsoft.UI.Xaml.Controls.TextBlock.ForegroundProperty, "TextFillColorSecondaryBrush", isThemeResourceExtension: true, isHotReloadSupported: false, context: GlobalStaticResources.__ParseContext_);
                                        Uno.UI.FrameworkElementHelper.SetBaseUri(_groupLabel, "ms-appx:///MainPage.xaml");
                                        _groupLabel.CreationComplete();
                                    }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(global::Microsoft.UI.Xaml.Controls.TextBlock) */,
                            },
                        },
                        _grid =>
                        {
                            var __Subclass___that_Invoke = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ1_DatTemΞ0_Gri_Tap_Tapped_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            _grid.Tapped+= __Subclass___that_Invoke.Invoke;
                            Uno.UI.FrameworkElementHelper.SetBaseUri(_grid, "ms-appx:///MainPage.xaml");
                            _grid.CreationComplete();
                        }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(global::Microsoft.UI.Xaml.Controls.Grid) */;
                    global::Microsoft.UI.Xaml.DependencyObject dependencyObject = __rootInstance;
                    if(dependencyObject is global::Microsoft.UI.Xaml.FrameworkElement __fe) {
                        __fe.Loading += __UpdateBindingsAndResources;
                        __fe.Unloaded += __StopTracking;
                    }

                    dependencyObject = __rootInstance;
                    if (dependencyObject != null)
                    {
                        if(Microsoft.UI.Xaml.NameScope.GetNameScope(dependencyObject) == null)
                        {
                            Microsoft.UI.Xaml.NameScope.SetNameScope(dependencyObject, __nameScope);
                            __nameScope.Owner = dependencyObject;
                        }
                        
                        Uno.UI.FrameworkElementHelper.AddObjectReference(dependencyObject, this);
                    }

                    return __rootInstance;
                }

                
                void __UpdateBindingsAndResources(global::Microsoft.UI.Xaml.FrameworkElement s, object e)
                {
                    Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(_component_0);
                    Uno.UI.Xaml.BindingHelper.UpdateResourceBindings(_component_1);
                }

                void __StopTracking(object s, global::Microsoft.UI.Xaml.RoutedEventArgs e)
                {
                }
            }

            public class __Pag_ResΞ1_DatTemΞ0_Gri_Tap_Tapped_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ1_DatTemΞ0_Gri_Tap_Tapped_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.Input.TappedRoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnGroupChevronTapped(sender, e);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2111", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
            public class __Pag_ResΞ2_DatTem
            {
                private object __ResourceOwner_1 = default;
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_prefix_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///";
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///MainPage.xaml";
                private
#if __WASM__ || __SKIA__ || __NETSTD_REFERENCE__ || __MACOS__
                    new
#endif
                global::Microsoft.UI.Xaml.UIElement __rootInstance = default;

                global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
                public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
                {
                    this.__ResourceOwner_1 = __ResourceOwner_1;
                    
                    __rootInstance = global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(
                        new global::TorteFen.Controls.DownloadRow() /* <controls:DownloadRow> */
                        {
                            IsParsing = true,
                        },
                        _DownloadRow =>
                        {
                            var __Subclass__DownloadRow_DoubleTapped = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ2_DatTemΞ0_DowRow_DouTap_DoubleTapped_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            ((global::Microsoft.UI.Xaml.UIElement)_DownloadRow).DoubleTapped+= __Subclass__DownloadRow_DoubleTapped.Invoke;
                            var __Subclass__DownloadRow_RightTapped = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ2_DatTemΞ0_DowRow_RigTap_RightTapped_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            ((global::Microsoft.UI.Xaml.UIElement)_DownloadRow).RightTapped+= __Subclass__DownloadRow_RightTapped.Invoke;
                            var __Subclass__DownloadRow_MoreClick = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ2_DatTemΞ0_DowRow_MorCli_MoreClick_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            _DownloadRow.MoreClick += __Subclass__DownloadRow_MoreClick.Invoke;
                            var __Subclass__DownloadRow_SelectionToggled = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ2_DatTemΞ0_DowRow_SelTog_SelectionToggled_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            _DownloadRow.SelectionToggled += __Subclass__DownloadRow_SelectionToggled.Invoke;
                            Uno.UI.FrameworkElementHelper.SetBaseUri(_DownloadRow, "ms-appx:///MainPage.xaml");
                            _DownloadRow.CreationComplete();
                        }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(TorteFen.Controls.DownloadRow) */;
                    
                    global::Microsoft.UI.Xaml.DependencyObject dependencyObject = __rootInstance;
                    if (dependencyObject != null)
                    {
                        if(Microsoft.UI.Xaml.NameScope.GetNameScope(dependencyObject) == null)
                        {
                            Microsoft.UI.Xaml.NameScope.SetNameScope(dependencyObject, __nameScope);
                            __nameScope.Owner = dependencyObject;
                        }
                        
                        Uno.UI.FrameworkElementHelper.AddObjectReference(dependencyObject, this);
                    }

                    return __rootInstance;
                }
            }

            public class __Pag_ResΞ2_DatTemΞ0_DowRow_DouTap_DoubleTapped_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ2_DatTemΞ0_DowRow_DouTap_DoubleTapped_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnItemDoubleTapped(sender, e);
                }
            }

            public class __Pag_ResΞ2_DatTemΞ0_DowRow_RigTap_RightTapped_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ2_DatTemΞ0_DowRow_RigTap_RightTapped_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.Input.RightTappedRoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnRowRightTapped(sender, e);
                }
            }

            public class __Pag_ResΞ2_DatTemΞ0_DowRow_MorCli_MoreClick_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ2_DatTemΞ0_DowRow_MorCli_MoreClick_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnCardMore(sender, e);
                }
            }

            public class __Pag_ResΞ2_DatTemΞ0_DowRow_SelTog_SelectionToggled_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ2_DatTemΞ0_DowRow_SelTog_SelectionToggled_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnItemCheckToggled(sender, e);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2111", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
            public class __Pag_ResΞ4_DatTem
            {
                private object __ResourceOwner_1 = default;
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_prefix_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///";
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///MainPage.xaml";
                private
#if __WASM__ || __SKIA__ || __NETSTD_REFERENCE__ || __MACOS__
                    new
#endif
                global::Microsoft.UI.Xaml.UIElement __rootInstance = default;

                global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
                public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
                {
                    this.__ResourceOwner_1 = __ResourceOwner_1;
                    
                    __rootInstance = global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(
                        new global::TorteFen.Controls.DownloadCard() /* <controls:DownloadCard> */
                        {
                            IsParsing = true,
                        },
                        _DownloadCard =>
                        {
                            var __Subclass__DownloadCard_DoubleTapped = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ4_DatTemΞ0_DowCar_DouTap_DoubleTapped_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            ((global::Microsoft.UI.Xaml.UIElement)_DownloadCard).DoubleTapped+= __Subclass__DownloadCard_DoubleTapped.Invoke;
                            var __Subclass__DownloadCard_RightTapped = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ4_DatTemΞ0_DowCar_RigTap_RightTapped_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            ((global::Microsoft.UI.Xaml.UIElement)_DownloadCard).RightTapped+= __Subclass__DownloadCard_RightTapped.Invoke;
                            var __Subclass__DownloadCard_MoreClick = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ4_DatTemΞ0_DowCar_MorCli_MoreClick_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            _DownloadCard.MoreClick += __Subclass__DownloadCard_MoreClick.Invoke;
                            var __Subclass__DownloadCard_SelectionToggled = new global::TorteFen.MainPage.__MainPage_0b1e836254d24d9396ea4ca96ad9c24d.__Pag_ResΞ4_DatTemΞ0_DowCar_SelTog_SelectionToggled_Handler(((Uno.UI.DataBinding.IWeakReferenceProvider)__ResourceOwner_1).WeakReference);
                            _DownloadCard.SelectionToggled += __Subclass__DownloadCard_SelectionToggled.Invoke;
                            Uno.UI.FrameworkElementHelper.SetBaseUri(_DownloadCard, "ms-appx:///MainPage.xaml");
                            _DownloadCard.CreationComplete();
                        }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(TorteFen.Controls.DownloadCard) */;
                    
                    global::Microsoft.UI.Xaml.DependencyObject dependencyObject = __rootInstance;
                    if (dependencyObject != null)
                    {
                        if(Microsoft.UI.Xaml.NameScope.GetNameScope(dependencyObject) == null)
                        {
                            Microsoft.UI.Xaml.NameScope.SetNameScope(dependencyObject, __nameScope);
                            __nameScope.Owner = dependencyObject;
                        }
                        
                        Uno.UI.FrameworkElementHelper.AddObjectReference(dependencyObject, this);
                    }

                    return __rootInstance;
                }
            }

            public class __Pag_ResΞ4_DatTemΞ0_DowCar_DouTap_DoubleTapped_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ4_DatTemΞ0_DowCar_DouTap_DoubleTapped_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnItemDoubleTapped(sender, e);
                }
            }

            public class __Pag_ResΞ4_DatTemΞ0_DowCar_RigTap_RightTapped_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ4_DatTemΞ0_DowCar_RigTap_RightTapped_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.Input.RightTappedRoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnRowRightTapped(sender, e);
                }
            }

            public class __Pag_ResΞ4_DatTemΞ0_DowCar_MorCli_MoreClick_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ4_DatTemΞ0_DowCar_MorCli_MoreClick_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnCardMore(sender, e);
                }
            }

            public class __Pag_ResΞ4_DatTemΞ0_DowCar_SelTog_SelectionToggled_Handler
            {
                private Uno.UI.DataBinding.ManagedWeakReference m_tpTargetWeakRef;

                public __Pag_ResΞ4_DatTemΞ0_DowCar_SelTog_SelectionToggled_Handler(Uno.UI.DataBinding.ManagedWeakReference target)
                {
                    this.m_tpTargetWeakRef = target;
                }

                public void Invoke(object sender, global::Microsoft.UI.Xaml.RoutedEventArgs e)
                {
                    (m_tpTargetWeakRef.Target as global::TorteFen.MainPage)?.OnItemCheckToggled(sender, e);
                }
            }

            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2026", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage("Trimming", "IL2111", Justification = ILLink.Descriptors.LinkerDescriptors.AttributeJustification)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
            public class __PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_ItePanΞ0_ItePanTem
            {
                private object __ResourceOwner_1 = default;
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_prefix_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///";
                [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
                private const string __baseUri_MainPage_0b1e836254d24d9396ea4ca96ad9c24d = "ms-appx:///MainPage.xaml";
                private
#if __WASM__ || __SKIA__ || __NETSTD_REFERENCE__ || __MACOS__
                    new
#endif
                global::Microsoft.UI.Xaml.UIElement __rootInstance = default;

                global::Microsoft.UI.Xaml.NameScope __nameScope = new global::Microsoft.UI.Xaml.NameScope();
                public global::Microsoft.UI.Xaml.UIElement Build(object __ResourceOwner_1, global::Microsoft.UI.Xaml.TemplateMaterializationSettings __settings)
                {
                    this.__ResourceOwner_1 = __ResourceOwner_1;
                    @__PagΞ0_GriΞ2_GriΞ0_StaPanΞ2_StaPanΞ0_IteCon_ItePanΞ0_ItePanTem nameScopeOwner = this;
                    
                    __rootInstance = global::MainPage_0b1e836254d24d9396ea4ca96ad9c24dXamlApplyExtensions.MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(
                        new global::Microsoft.UI.Xaml.Controls.StackPanel() /* <StackPanel> */
                        {
                            Orientation = global::Microsoft.UI.Xaml.Controls.Orientation.Horizontal,
                            IsParsing = true,
                            Spacing = 6,
                        },
                        _ItemsPanel =>
                        {
                            Uno.UI.FrameworkElementHelper.SetBaseUri(_ItemsPanel, "ms-appx:///MainPage.xaml");
                            _ItemsPanel.CreationComplete();
                        }) /* MainPage_0b1e836254d24d9396ea4ca96ad9c24d_XamlApply(global::Microsoft.UI.Xaml.Controls.StackPanel) */;
                    global::Microsoft.UI.Xaml.DependencyObject dependencyObject = __rootInstance;
                    if (dependencyObject != null)
                    {
                        if(Microsoft.UI.Xaml.NameScope.GetNameScope(dependencyObject) == null)
                        {
                            Microsoft.UI.Xaml.NameScope.SetNameScope(dependencyObject, __nameScope);
                            __nameScope.Owner = dependencyObject;
                        }
                        
                        Uno.UI.FrameworkElementHelper.AddObjectReference(dependencyObject, this);
                    }

                    return __rootInstance;
                }

            }
        }
    }
}
