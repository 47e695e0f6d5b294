/*
 * Hosts the main layout and swaps the panels shown in it: the inspector, list and dialog areas, a
 * left and a bottom resize expander, and a header bar. Inspectors and lists are created on first
 * request, cached in the fields below and reused, while dialogs are created fresh on each open and
 * disposed on close. SwitchInspector and SwitchList each keep two slots: a current container and a
 * temporary one that receives the control that was current before. When the control becomes
 * visible it plays the entry animations, and when they finish it publishes StartCatalog and asks
 * AppManager to open all windows. The Messager subscriptions made in Initialize react to catalog
 * and panel-toggle messages by changing the expanders' grid placement, visibility and blocked
 * state.
 */
using AlhenaUINet.View.Inspectors;
using AlhenaUINet.View.InspectorsDialogs;
using AlhenaUINet.View.InspectorsLists;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AlhenaUINet.View
{
    using AlhenaUINet.Wrapper;
    using WindowsStyle.Animations;
    using WindowsStyle.Controls;
    using WindowsStyle.EventCommunication;
    public partial class UCMain : NotifierControl, IDisposable
    {
        #region Inspectors

        /// <summary>
        /// Inspector cache: each field stays null until SwitchInspector first asks for its kind,
        /// then holds the one instance reused for every later switch to that kind.
        /// </summary>
        private UCAnimationInspector        _UCAnimationInspector;
        private UCPanoramaInspector         _UCPanoramaInspector;
        private UCParallelInspector         _UCParallelInspector;
        private UCPerspectiveInspector      _UCPerspectiveInspector;
        private UCVRObjectInspector         _UCVRObjectInspector;
        private UCShadersInspector          _UCShadersInspector;
        private UCObjectsInspector          _UCObjectsInspector;
        private UCLightInspector            _UCLightInspector;
        private UCHeliodonInspector         _UCHeliodonInspector;

        #endregion

        #region List

        /// <summary>
        /// List cache, filled lazily by SwitchList; the thumbnail list serves four inspector kinds.
        /// </summary>
        private UCListPanoramaV2 _UCListPanoramaV2;
        private UCListThumbnails _UCListThumbnails;
        private UCListShaders _UCListShaders;
        private UCListObject _UCListObject;
        private UCListLight _UCListLight;
        private UCListHeliodon _UCListHeliodon;

        #endregion

        #region <Constructor>
        public UCMain()
        {
            // InitializeComponent must run first so the named elements (expanders, containers,
            // RowBottom) exist before Initialize attaches handlers to them.
            InitializeComponent();
            Initialize();
        }
        #endregion

        /// <summary>
        /// Runs on every visibility change but acts only when the new IsVisible value is true, so
        /// each time the control is shown again the whole entry sequence replays and StartCatalog
        /// and OpenAllWindows are triggered again.
        /// </summary>
        void UCMain_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((Boolean)e.NewValue)
            {
                // OpenEndAnimation is published before any of the entry animations start.
                Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.OpenEndAnimation));

                // The left expander is collapsed here; its completion handler below restores
                // expanded state if IsBlocked is set.
                ResizeExpandLeft.IsExpand = false;

                #region Header Animation
                DoubleRenderAnimation headerAnimation = new DoubleRenderAnimation();
                headerAnimation.Initialize(HeaderBar.RenderTransform, "Y");
                // Slides the header along Y from -100 to 0 over 0.4 seconds, down into place from
                // above.
                headerAnimation.StartAnimation(TimeSpan.FromSeconds(0.4), -100, 0);
                #endregion

                #region MenuInspector Animation
                RenderFrameAnimation<System.Windows.Visibility> renderInspectorContainer = new RenderFrameAnimation<Visibility>();
                renderInspectorContainer.Initialize(InspectorContainer, "Visibility");
                // A single 0.4 second frame takes the inspector container from Hidden to Visible,
                // matching the length of the header slide.
                renderInspectorContainer.AddFrame(new VisibilityRenderFrame(TimeSpan.FromSeconds(0.4), Visibility.Hidden, Visibility.Visible));
                renderInspectorContainer.Start();

                DoubleRenderAnimation MenuInspectorAnimationTansform = new DoubleRenderAnimation();
                MenuInspectorAnimationTansform.Initialize(InspectorContainer.RenderTransform, "Y");
                MenuInspectorAnimationTansform.StartAnimation(TimeSpan.FromSeconds(0.4), TimeSpan.FromSeconds(0.4), -100, 0);
                #endregion

                #region ResizeExpandBottom Animation
                RenderFrameAnimation<double> RenderResizeExpandBottom = new RenderFrameAnimation<double>();
                RenderResizeExpandBottom.Initialize(ResizeExpandBottom, "Opacity");
                // The bottom expander's opacity runs through two frames, 0.6 seconds at 0, then a
                // 1 second ramp from 0 to 1, so the expander fades in after the header and
                // inspector animations have begun.
                RenderResizeExpandBottom.AddFrame(new LinearDoubleRenderFrame(TimeSpan.FromSeconds(0.6), 0, 0));
                RenderResizeExpandBottom.AddFrame(new LinearDoubleRenderFrame(TimeSpan.FromSeconds(1), 0, 1));

                RenderResizeExpandBottom.AnimationCompleted += delegate
                {
                    // StartCatalog is published with a null argument only after the fade ends, so
                    // catalog startup follows the entry animation.
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.StartCatalog, null));

                    // Blocked means expanded, with the expander occupying only grid row 3;
                    // otherwise it spans rows 2 and 3. ResizeExpandBottom_Expand uses the same
                    // mapping, so the two must change together.
                    if (ResizeExpandBottom.IsBlocked)
                    {
                        ResizeExpandBottom.SetValue(Grid.RowProperty, 3);
                        ResizeExpandBottom.SetValue(Grid.RowSpanProperty, 1);

                        ResizeExpandBottom.IsExpand = true;
                    }
                    else
                    {
                        ResizeExpandBottom.SetValue(Grid.RowProperty, 2);
                        ResizeExpandBottom.SetValue(Grid.RowSpanProperty, 2);

                        ResizeExpandBottom.IsExpand = false;
                    }
                };

                RenderResizeExpandBottom.Start();
                #endregion

                #region ResizeExpandLeft Animation
                RenderFrameAnimation<double> RenderResizeExpandLeft = new RenderFrameAnimation<double>();
                RenderResizeExpandLeft.Initialize(ResizeExpandLeft, "Opacity");
                RenderResizeExpandLeft.AddFrame(new LinearDoubleRenderFrame(TimeSpan.FromSeconds(0.6), 0, 0));
                RenderResizeExpandLeft.AddFrame(new LinearDoubleRenderFrame(TimeSpan.FromSeconds(1), 0, 1));

                // Blocked keeps the left expander expanded with ColumnSpan 1, otherwise it is
                // collapsed with ColumnSpan 2; this mirrors ResizeExpandLeft_Expand.
                RenderResizeExpandLeft.AnimationCompleted += delegate
                {
                    if (ResizeExpandLeft.IsBlocked)
                    {
                        ResizeExpandLeft.SetValue(Grid.ColumnSpanProperty, 1);
                        ResizeExpandLeft.IsExpand = true;
                    }
                    else
                    {
                        ResizeExpandLeft.SetValue(Grid.ColumnSpanProperty, 2);
                        ResizeExpandLeft.IsExpand = false;
                    }

                    // OpenAllWindows runs from the left expander's completion, so it is called
                    // once per show, after the 0.6 + 1 second frames have played.
                    AppManager.Instance.OpenAllWindows();
                };

                RenderResizeExpandLeft.Start();
                #endregion
            }
        }

        /// <summary>
        /// Applies the bottom expander's grid placement whenever it reports an expand change: true
        /// gives Row 3 with RowSpan 1, false gives Row 2 with RowSpan 2.
        /// </summary>
        private void ResizeExpandBottom_Expand(object sender, ResizeExpander.BooleanEventArgs e)
        {
            if (e._Expand)
            {
                ResizeExpandBottom.SetValue(Grid.RowProperty, 3);
                ResizeExpandBottom.SetValue(Grid.RowSpanProperty, 1);
            }
            else
            {
                ResizeExpandBottom.SetValue(Grid.RowProperty, 2);
                ResizeExpandBottom.SetValue(Grid.RowSpanProperty, 2);
            }
        }

        /// <summary>
        /// Left counterpart: expanded gives ColumnSpan 1, collapsed gives ColumnSpan 2 from its
        /// current column.
        /// </summary>
        private void ResizeExpandLeft_Expand(object sender, ResizeExpander.BooleanEventArgs e)
        {
            if (e._Expand)
            {
                ResizeExpandLeft.SetValue(Grid.ColumnSpanProperty, 1);
            }
            else
            {
                ResizeExpandLeft.SetValue(Grid.ColumnSpanProperty, 2);
            }
        }

        /// <summary>
        /// Wires events and Messager subscriptions; it is called from the constructor, and each
        /// subscription is registered with this instance, which Dispose passes back to Unsubscribe.
        /// </summary>
        public void Initialize()
        {
            // IsVisibleChanged drives the entry sequence, and the two Expand handlers keep grid
            // placement in step with expand and collapse.
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(UCMain_IsVisibleChanged);
            ResizeExpandLeft.Expand += new EventHandler<ResizeExpander.BooleanEventArgs>(ResizeExpandLeft_Expand);
            ResizeExpandBottom.Expand += new EventHandler<ResizeExpander.BooleanEventArgs>(ResizeExpandBottom_Expand);

            // Opening the catalog hides the bottom expander and drops the row minimum to 0, first
            // collapsing and unblocking the expander if it was expanded.
            Messager<EActionType>.Subscribe(EActionType.OpenCatalog, this, arg =>
            {
                if (ResizeExpandBottom.IsExpand)
                {
                    ResizeExpandBottom.IsExpand = false;
                    ResizeExpandBottom.IsBlocked = false;
                }

                RowBottom.MinHeight = 0;

                ResizeExpandBottom.Visibility = Visibility.Hidden;

            });
            // Closing the catalog restores the 12-pixel row minimum and shows the expander;
            // arg.Arg must be a boxed bool, because the cast unboxes it and a null argument
            // throws.
            Messager<EActionType>.Subscribe(EActionType.CloseCatalog, this, arg =>
            {
				// arg.Arg = openbottomresizeexpand state
                RowBottom.MinHeight = 12;

                ResizeExpandBottom.Visibility = Visibility.Visible;

                // true restores the expander to expanded and blocked, false to collapsed and
                // unblocked; each change is made only when the current IsExpand differs.
                if ((bool)arg.Arg)
                {
                    if (!ResizeExpandBottom.IsExpand)
                    {
                        ResizeExpandBottom.IsExpand = true;
                        ResizeExpandBottom.IsBlocked = true;
                    }
                }
                else
                {
                    if (ResizeExpandBottom.IsExpand)
                    {
                        ResizeExpandBottom.IsExpand = false;
                        ResizeExpandBottom.IsBlocked = false;
                    }
                }
            });
            // Toggles the bottom panel only while its expander is visible, which is not the case
            // between OpenCatalog and CloseCatalog. The chained assignment gives IsBlocked the
            // same new value: with IsExpand false, both become true.
            Messager<EActionType>.Subscribe(EActionType.BottomPanel, this, arg =>
            {
                if (ResizeExpandBottom.Visibility == Visibility.Visible)
                    ResizeExpandBottom.IsExpand = ResizeExpandBottom.IsBlocked = !ResizeExpandBottom.IsExpand;
            });
            // The left panel toggles with no visibility check; IsBlocked follows IsExpand in the
            // same way, so the completion handler in UCMain_IsVisibleChanged brings this state
            // back on the next show.
            Messager<EActionType>.Subscribe(EActionType.LeftPanel, this, arg =>
            {
                ResizeExpandLeft.IsExpand = ResizeExpandLeft.IsBlocked = !ResizeExpandLeft.IsExpand;
            });
        }

        /// <summary>
        /// base.Dispose runs first, then handlers are detached; a new delegate for the same method
        /// and target compares equal to the one attached, so -= removes it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            this.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(UCMain_IsVisibleChanged);
            ResizeExpandLeft.Expand -= new EventHandler<ResizeExpander.BooleanEventArgs>(ResizeExpandLeft_Expand);
            ResizeExpandBottom.Expand -= new EventHandler<ResizeExpander.BooleanEventArgs>(ResizeExpandBottom_Expand);

            // Removes this instance's subscriptions for these three message types from the ones
            // made in Initialize.
            Messager<EActionType>.Unsubscribe(EActionType.OpenCatalog, this);
            Messager<EActionType>.Unsubscribe(EActionType.BottomPanel, this);
            Messager<EActionType>.Unsubscribe(EActionType.LeftPanel, this);
        }

        #region Switch Inspector

        /// <summary>
        /// Shows the inspector for the given kind in CurrentInspectorContainer and moves the one
        /// shown before into TmpInspectorContainer, dropping whatever that slot held. For a kind
        /// not listed, newInspector stays null, so the current inspector is still moved to the
        /// temporary slot and the current slot is left empty.
        /// </summary>
        public void SwitchInspector(Renderer.WEInspectorKind InspectorType)
        {
            NotifierControl newInspector = null;
            // as yields null for empty content or content that is not a NotifierControl, so the
            // clearing steps below skip it.
            NotifierControl tmpInspector = TmpInspectorContainer.Content as NotifierControl;
            NotifierControl currentInspector = CurrentInspectorContainer.Content as NotifierControl;

            switch (InspectorType)
            {
                case Renderer.WEInspectorKind.kWEInspectorAnimation:
                    #region Animation
                    if (_UCAnimationInspector == null)
                    {
                        _UCAnimationInspector = new UCAnimationInspector();
                        // Initialise runs only once, on creation; later switches reuse the
                        // initialised instance as it is.
                        _UCAnimationInspector.Initialise();
                    }
                    newInspector = _UCAnimationInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorPanorama:
                    #region Panorama
                    if (_UCPanoramaInspector == null)
                    {
                        _UCPanoramaInspector = new UCPanoramaInspector();
                        _UCPanoramaInspector.Initialise();
                    }
                    newInspector = _UCPanoramaInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorOrtho:
                    #region Ortho
                    if (_UCParallelInspector == null)
                    {
                        _UCParallelInspector = new UCParallelInspector();
                        _UCParallelInspector.Initialise();
                    }
                    newInspector = _UCParallelInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorPerspective:
                    #region Perspective
                    if (_UCPerspectiveInspector == null)
                    {
                        _UCPerspectiveInspector = new UCPerspectiveInspector();
                        _UCPerspectiveInspector.Initialise();
                    }
                    newInspector = _UCPerspectiveInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorObjectVR:
                    #region ObjectVR
                    if (_UCVRObjectInspector == null)
                    {
                        _UCVRObjectInspector = new UCVRObjectInspector();
                        _UCVRObjectInspector.Initialise();
                    }
                    newInspector = _UCVRObjectInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorShader:
                    #region Shader
                    if (_UCShadersInspector == null)
                    {
                        _UCShadersInspector = new UCShadersInspector();
                        _UCShadersInspector.Initialise();
                    }
                    newInspector = _UCShadersInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorObject:
                    #region Object
                    if (_UCObjectsInspector == null)
                    {
                        _UCObjectsInspector = new UCObjectsInspector();
                        _UCObjectsInspector.Initialise();
                    }
                    newInspector = _UCObjectsInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorLight:
                    #region Light
                    if (_UCLightInspector == null)
                    {
                        _UCLightInspector = new UCLightInspector();
                        _UCLightInspector.Initialise();
                    }
                    newInspector = _UCLightInspector;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorHeliodon:
                    #region Sunlight
                    if (_UCHeliodonInspector == null)
                    {
                        _UCHeliodonInspector = new UCHeliodonInspector();
                        _UCHeliodonInspector.Initialise();
                    }
                    newInspector = _UCHeliodonInspector;
                    break;
                    #endregion
            }

            // The temporary slot is cleared before it receives the old current control, and the
            // current slot is cleared before that control is reassigned, because a WPF element can
            // be the content of only one container at a time.
            if (tmpInspector != null)
            {
                TmpInspectorContainer.Content = null;
            }

            if (currentInspector != null)
            {
                CurrentInspectorContainer.Content = null;
                TmpInspectorContainer.Content = currentInspector;
            }

            if (newInspector != null)
            {
                CurrentInspectorContainer.Content = newInspector;
            }
        }

        #endregion

        #region Switch List

        /// <summary>
        /// Same two-slot swap as SwitchInspector, applied to the list area and keyed by the same
        /// inspector kinds.
        /// </summary>
        public void SwitchList(Renderer.WEInspectorKind ListType)
        {
            NotifierControl newList = null;
            NotifierControl tmpList = TmpListContainer.Content as NotifierControl;
            NotifierControl currentList = CurrentListContainer.Content as NotifierControl;

            switch (ListType)
            {
                case Renderer.WEInspectorKind.kWEInspectorPanorama:
                    #region Panorama
                    if (_UCListPanoramaV2 == null)
                    {
                        _UCListPanoramaV2 = new UCListPanoramaV2();
                        _UCListPanoramaV2.Initialise();
                    }
                    newList = _UCListPanoramaV2;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorPerspective:
                case Renderer.WEInspectorKind.kWEInspectorOrtho:
                case Renderer.WEInspectorKind.kWEInspectorAnimation:
                case Renderer.WEInspectorKind.kWEInspectorObjectVR:
                    #region Thumbnail
                    // Perspective, Ortho, Animation and ObjectVR share one thumbnail list. If it
                    // is already current, currentList is nulled and newList stays null, so the
                    // temporary slot is cleared but nothing moves: going from Perspective to Ortho
                    // keeps the thumbnails in place with no swap.
                    if (currentList is UCListThumbnails)
                    {
                        currentList = null;
						break;
                    }
                    if (_UCListThumbnails == null)
                    {
                        _UCListThumbnails = new UCListThumbnails();
                        _UCListThumbnails.Initialise();
                    }
                    newList = _UCListThumbnails;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorShader:
                    #region Shader
                    if (_UCListShaders == null)
                    {
                        _UCListShaders = new UCListShaders();
                        _UCListShaders.Initialise();
                    }
                    newList = _UCListShaders;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorObject:
                    #region Object
                    if (_UCListObject == null)
                    {
                        _UCListObject = new UCListObject();
                        _UCListObject.Initialise();
                    }
                    newList = _UCListObject;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorLight:
                    #region Light
                    if (_UCListLight == null)
                    {
                        _UCListLight = new UCListLight();
                        _UCListLight.Initialise();
                    }
                    newList = _UCListLight;
                    break;
                #endregion

                case Renderer.WEInspectorKind.kWEInspectorHeliodon:
                    #region Sunlight
                    if (_UCListHeliodon == null)
                    {
                        _UCListHeliodon = new UCListHeliodon();
                        _UCListHeliodon.Initialise();
                    }
                    newList = _UCListHeliodon;
                    break;
                    #endregion
            }

            // A list dropped from the temporary slot leaves the layout but stays cached in its
            // field for a later switch.
            if (tmpList != null)
            {
                TmpListContainer.Content = null;
            }

            if (currentList != null)
            {
                CurrentListContainer.Content = null;
                TmpListContainer.Content = currentList;
            }

            if (newList != null)
            {
                CurrentListContainer.Content = newList;
            }
        }

        #endregion

        #region Manage Inspector Dialog Container
        /// <summary>
        /// Builds a new dialog for the sub-inspector type on every call, initialises it and puts it
        /// in CurrentDialogContainer; types not listed leave the container unchanged.
        /// </summary>
        public void OpenDialog(Renderer.SubInspector.SubInspectorType SubInspectorType)
        {
            NotifierControl newInspector = null;

            switch (SubInspectorType)
            {
                case Renderer.SubInspector.SubInspectorType.AnimationParameter:
                    newInspector = new UCDialogAnimationParameter();
                    break;
                case Renderer.SubInspector.SubInspectorType.Background:
                    newInspector = new UCDialogBackground();
                    break;
                case Renderer.SubInspector.SubInspectorType.Cloud:
                    newInspector = new UCDialogCloud();
                    break;
                case Renderer.SubInspector.SubInspectorType.Coordinate:
                    newInspector = new UCDialogViewCoordinate();
                    break;
                case Renderer.SubInspector.SubInspectorType.CreateObject:
                    newInspector = new UCDialogCreateObject();
                    break;
                case Renderer.SubInspector.SubInspectorType.CreateShader:
                    newInspector = new UCDialogCreateShader();
                    break;
                case Renderer.SubInspector.SubInspectorType.Debug:
                    newInspector = new UCDialogTest();
                    break;
                case Renderer.SubInspector.SubInspectorType.Dimension:
                    newInspector = new UCDialogDimension();
                    break;
                case Renderer.SubInspector.SubInspectorType.FilterParam:
                    newInspector = new UCDialogFilter();
                    break;
                case Renderer.SubInspector.SubInspectorType.Fog:
                    newInspector = new UCDialogFog();
                    break;
                case Renderer.SubInspector.SubInspectorType.Foreground:
                    newInspector = new UCDialogForeground();
                    break;
                case Renderer.SubInspector.SubInspectorType.Gradient:
                    newInspector = new UCDialogGradientBackground();
                    break;
                case Renderer.SubInspector.SubInspectorType.Ground:
                    newInspector = new UCDialogGround();
                    break;
                case Renderer.SubInspector.SubInspectorType.HeliodonAnim:
                    newInspector = new UCDialogHeliodonAnimation();
                    break;
                case Renderer.SubInspector.SubInspectorType.InsertionBackground:
                    newInspector = new UCDialogInsertion();
                    break;
                case Renderer.SubInspector.SubInspectorType.Laser:
                    newInspector = new UCDialogLaser();
                    break;
                case Renderer.SubInspector.SubInspectorType.LightCoordinates:
                    newInspector = new UCDialogLightCoordinates();
                    break;
                case Renderer.SubInspector.SubInspectorType.Location:
                    newInspector = new UCDialogLocation();
                    break;
                case Renderer.SubInspector.SubInspectorType.ReaffectMaterial:
                    newInspector = new UCDialogReaffectMaterial();
                    break;
                case Renderer.SubInspector.SubInspectorType.RenderParam:
                    // The renderer dialog is not opened while AppManager has a WindowFinal; the
                    // method returns before the container is touched.
                    if (AppManager.Instance.WindowFinal != null)
                        return;

                    newInspector = new UCDialogRenderer();
                    break;
                case Renderer.SubInspector.SubInspectorType.ToneSetting:
                    newInspector = new UCDialogToneSetting();
                    break;
            }

            if (newInspector != null)
            {
                // Initialise runs before the dialog is placed in the container; setting Content
                // replaces any dialog already shown, and CloseDialog is the step that disposes
                // one.
                newInspector.Initialise();
                this.CurrentDialogContainer.Content = newInspector;
            }
        }

        /// <summary>
        /// Disposes the dialog shown and empties the container; content that is not a
        /// NotifierControl is left in place.
        /// </summary>
        public void CloseDialog()
        {
            NotifierControl currentInspector = CurrentDialogContainer.Content as NotifierControl;

            if (currentInspector != null)
            {
                currentInspector.Dispose();
                CurrentDialogContainer.Content = null;
            }
        }
        #endregion
    }
}
