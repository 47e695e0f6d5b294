/*
 * Acts as a central hub between a native application layer, reached through raw pointers and Wrap
 * calls, and managed UI code that subscribes to events. It holds references to managers, cameras
 * and one data container per kind of scene, object, light or shader data. All of these are
 * assigned from outside through properties, because the constructor does nothing. The
 * pointer-taking Update...Data methods call ToManaged on the matching container with the struct
 * pointer and then raise an event carrying that same container. Other methods forward scalars,
 * image pointers or requests to subscribers, and some return an answer, or a default value when no
 * one listens. Preferences run the other way: GetPreferences refreshes the shared container, a
 * caller edits its Data, and ApplyPreferences validates it and re-announces the units.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using WCTools;
using RenderWindow;

namespace Renderer
{
    public partial class Engine
    {
        /// <summary>
        /// Created eagerly during type initialization and handed out by Instance. The constructor
        /// is public, so other Engine objects can still be made; they share neither this one's
        /// fields nor its subscribers.
        /// </summary>
        static Engine instance = new Engine();

        #region Attributes declaration

        /// <summary>
        /// Managers and cameras start null because the constructor sets nothing. Each one is usable
        /// only after outside code assigns it through its W-prefixed property.
        /// </summary>
        private Document mDocument;
        /// <summary>
        /// The three cameras are stored independently. Nothing in this class reads them, so any
        /// link between a camera and an image event lives with whoever assigns and uses them.
        /// </summary>
        private Camera mCamera;
        private Camera2D mCamera2D;
        private CameraFinal mCameraFinal;
        private UndoRedo mUndoRedo;
        /// <summary>
        /// Reached only through WManagedConfig. No method in this class reads or writes it.
        /// </summary>
        private WIConfig mManagedConfig;
        /// <summary>
        /// Written by the four object-update methods (animated, billboard, plant,
        /// standard-or-light), which point its ObjectBaseContainer at freshly converted object
        /// data. It must be non-null before any of those methods run, or they throw after
        /// converting and before notifying.
        /// </summary>
        private SubInspector mSubInspector;
        private ThumbnailMgr mThumbnailMgr;
        private HeliodonMgr mHeliodonMgr;
        private ContextualMenuMgr mContextualMenuMgr;
        private ShaderMgr mShaderMgr;
        private ObjectMgr mObjectMgr;
        private LightMgr mLightMgr;
        private PanoramaV2Mgr mPanoramaV2Mgr;

        /// <summary>
        /// Each container below is the one reusable target for its kind of data. The matching
        /// Update...Data method converts into it and passes this same instance to subscribers, so a
        /// handler sees a different object only after the property setter assigns a new one. The
        /// explicit null equals the default value.
        /// </summary>
        private WCPreferencesContainer mPreferencesContainer = null;
        private WCPerspectiveContainer mPerspectiveContainer = null;
        private WCInsertionViewContainer mInsertionContainer = null;
        private WCPanoramaV2Container mPanoramaV2Container = null;
        private WCParallelContainer mParallelContainer = null;
        private WCAnimationContainer mAnimationContainer = null;
        private WCVRObjectContainer mVRObjectContainer = null;
        private WCHeliodonContainer mHeliodonContainer = null;
        private WCLightContainer mLightContainer = null;
        /// <summary>
        /// One container serves both standard and light objects. Light data proper goes to
        /// mLightContainer instead.
        /// </summary>
        private WCStandardOrLightObjectContainer mStandardOrLightObjectContainer = null;
        private WCAnimatedObjectContainer mAnimatedObjectContainer = null;
        private WCBillboardObjectContainer mBillboardObjectContainer = null;
        private WCPlantObjectContainer mPlantObjectContainer = null;
        private WCLayerContainer mLayerContainer = null;
        private WCDefaultShaderContainer mDefaultShaderContainer = null;
        private WCDoschShaderContainer mDoschShaderContainer = null;
        private WCExpertShaderContainer mExpertShaderContainer = null;
        private WCFresnelWaterShaderContainer mFresnelWaterShaderContainer = null;
        private WCGlazingShaderContainer mGlazingShaderContainer = null;
        private WCGranulatedGlassShaderContainer mGranulatedGlassShaderContainer = null;
        private WCNeonGlassShaderContainer mNeonGlassShaderContainer = null;
        private WCNeonLightShaderContainer mNeonLightShaderContainer = null;
        /// <summary>
        /// General texture mapping. Billboard texture mapping has its own container on the next
        /// line, and an update to one does not refresh the other.
        /// </summary>
        private WCTextureMappingContainer mTextureMappingContainer = null;
        private WCBillboardTextureMappingContainer mBillboardTextureMappingContainer = null;
        private WCDiffusFresnelShaderContainer mDiffusFresnelShaderContainer = null;
        private WCTransparentFresnelShaderContainer mTransparentFresnelShaderContainer = null;
        private WCDoschFresnelShaderContainer mDoschFresnelShaderContainer = null;
        private WCAltitudeShaderContainer mAltitudeShaderContainer = null;
        private WCMultiTextureShaderContainer mMultiTextureShaderContainer = null;
        private WCWangTilesShaderContainer mWangTilesShaderContainer = null;
        private WCMaxwellShaderContainer mMaxwellShaderContainer = null;
        private WCMatteShadowShaderContainer mMatteShadowShaderContainer = null;
        private WCGrassShaderContainer mGrassShaderContainer = null;

        #endregion

        #region Properties

        /// <summary>
        /// Every property in this region is a plain pass-through to its field, with no checks or
        /// events. Assigning null is accepted and fails only later, when some method dereferences
        /// the field.
        /// </summary>
        public Document WDocument
        {
            get { return mDocument; }
            set { mDocument = value; }
        }

        public Camera WCamera
        {
            get { return mCamera; }
            set { mCamera = value; }
        }

        public Camera2D WCamera2D
        {
            get { return mCamera2D; }
            set { mCamera2D = value; }
        }

        public CameraFinal WCameraFinal
        {
            get { return mCameraFinal; }
            set { mCameraFinal = value; }
        }

        public UndoRedo WUndoRedo
        {
            get { return mUndoRedo; }
            set { mUndoRedo = value; }
        }

        public WIConfig WManagedConfig
        {
            get { return mManagedConfig; }
            set { mManagedConfig = value; }
        }

        /// <summary>
        /// Replacing the sub-inspector changes where later object updates store their
        /// ObjectBaseContainer. The previous instance keeps whatever it last received.
        /// </summary>
        public SubInspector WSubInspector
        {
            get { return mSubInspector; }
            set { mSubInspector = value; }
        }

        public ThumbnailMgr WThumbnailMgr
        {
            get { return mThumbnailMgr; }
            set { mThumbnailMgr = value; }
        }

        public HeliodonMgr WHeliodonMgr
        {
            get { return mHeliodonMgr; }
            set { mHeliodonMgr = value; }
        }

        public ContextualMenuMgr WContextualMenuMgr
        {
            get { return mContextualMenuMgr; }
            set { mContextualMenuMgr = value; }
        }

        public ShaderMgr WShaderMgr
        {
            get { return mShaderMgr; }
            set { mShaderMgr = value; }
        }

        public ObjectMgr WObjectMgr
        {
            get { return mObjectMgr; }
            set { mObjectMgr = value; }
        }

        public LightMgr WLightMgr
        {
            get { return mLightMgr; }
            set { mLightMgr = value; }
        }

        public PanoramaV2Mgr WPanoramaV2Mgr
        {
            get { return mPanoramaV2Mgr; }
            set { mPanoramaV2Mgr = value; }
        }

        /// <summary>
        /// The same instance is refreshed by GetPreferences, edited by SetFocalUnit, validated by
        /// ApplyPreferences and passed to each new unit manager. Swapping it here changes the
        /// target for all four at once.
        /// </summary>
        public WCPreferencesContainer PreferencesContainer
        {
            get { return mPreferencesContainer; }
            set { mPreferencesContainer = value; }
        }

        /// <summary>
        /// Must be set before UpdatePerspectiveData arrives, because that method calls ToManaged on
        /// it with no null check.
        /// </summary>
        public WCPerspectiveContainer PerspectiveContainer
        {
            get { return mPerspectiveContainer; }
            set { mPerspectiveContainer = value; }
        }

        public WCInsertionViewContainer InsertionContainer
        {
            get { return mInsertionContainer; }
            set { mInsertionContainer = value; }
        }

        public WCPanoramaV2Container PanoramaV2Container
        {
            get { return mPanoramaV2Container; }
            set { mPanoramaV2Container = value; }
        }

        public WCParallelContainer ParallelContainer
        {
            get { return mParallelContainer; }
            set { mParallelContainer = value; }
        }

        /// <summary>
        /// A handler that stored the container from an earlier event keeps the old object if this
        /// setter later assigns a new one. Later updates go only to the new instance.
        /// </summary>
        public WCAnimationContainer AnimationContainer
        {
            get { return mAnimationContainer; }
            set { mAnimationContainer = value; }
        }

        public WCVRObjectContainer VRObjectContainer
        {
            get { return mVRObjectContainer; }
            set { mVRObjectContainer = value; }
        }

        public WCHeliodonContainer HeliodonContainer
        {
            get { return mHeliodonContainer; }
            set { mHeliodonContainer = value; }
        }

        public WCLightContainer LightContainer
        {
            get { return mLightContainer; }
            set { mLightContainer = value; }
        }

        /// <summary>
        /// Paired with the sub-inspector: UpdateStandardOrLightObjectData reads ObjectContainer
        /// from whatever is assigned here and copies that reference into WSubInspector.
        /// </summary>
        public WCStandardOrLightObjectContainer StandardOrLightObjectContainer
        {
            get { return mStandardOrLightObjectContainer; }
            set { mStandardOrLightObjectContainer = value; }
        }

        public WCAnimatedObjectContainer AnimatedObjectContainer
        {
            get { return mAnimatedObjectContainer; }
            set { mAnimatedObjectContainer = value; }
        }

        public WCBillboardObjectContainer BillboardObjectContainer
        {
            get { return mBillboardObjectContainer; }
            set { mBillboardObjectContainer = value; }
        }

        public WCPlantObjectContainer PlantObjectContainer
        {
            get { return mPlantObjectContainer; }
            set { mPlantObjectContainer = value; }
        }

        public WCLayerContainer LayerContainer
        {
            get { return mLayerContainer; }
            set { mLayerContainer = value; }
        }

        public WCDefaultShaderContainer DefaultShaderContainer
        {
            get { return mDefaultShaderContainer; }
            set { mDefaultShaderContainer = value; }
        }

        public WCDoschShaderContainer DoschShaderContainer
        {
            get { return mDoschShaderContainer; }
            set { mDoschShaderContainer = value; }
        }

        public WCExpertShaderContainer ExpertShaderContainer
        {
            get { return mExpertShaderContainer; }
            set { mExpertShaderContainer = value; }
        }

        public WCFresnelWaterShaderContainer FresnelWaterShaderContainer
        {
            get { return mFresnelWaterShaderContainer; }
            set { mFresnelWaterShaderContainer = value; }
        }

        public WCGlazingShaderContainer GlazingShaderContainer
        {
            get { return mGlazingShaderContainer; }
            set { mGlazingShaderContainer = value; }
        }

        public WCGranulatedGlassShaderContainer GranulatedGlassShaderContainer
        {
            get { return mGranulatedGlassShaderContainer; }
            set { mGranulatedGlassShaderContainer = value; }
        }

        public WCNeonGlassShaderContainer NeonGlassShaderContainer
        {
            get { return mNeonGlassShaderContainer; }
            set { mNeonGlassShaderContainer = value; }
        }

        public WCNeonLightShaderContainer NeonLightShaderContainer
        {
            get { return mNeonLightShaderContainer; }
            set { mNeonLightShaderContainer = value; }
        }

        public WCTextureMappingContainer TextureMappingContainer
        {
            get { return mTextureMappingContainer; }
            set { mTextureMappingContainer = value; }
        }

        public WCBillboardTextureMappingContainer BillboardTextureMappingContainer
        {
            get { return mBillboardTextureMappingContainer; }
            set { mBillboardTextureMappingContainer = value; }
        }

        public WCDiffusFresnelShaderContainer DiffusFresnelShaderContainer
        {
            get { return mDiffusFresnelShaderContainer; }
            set { mDiffusFresnelShaderContainer = value; }
        }

        public WCTransparentFresnelShaderContainer TransparentFresnelShaderContainer
        {
            get { return mTransparentFresnelShaderContainer; }
            set { mTransparentFresnelShaderContainer = value; }
        }

        public WCDoschFresnelShaderContainer DoschFresnelShaderContainer
        {
            get { return mDoschFresnelShaderContainer; }
            set { mDoschFresnelShaderContainer = value; }
        }

        public WCAltitudeShaderContainer AltitudeShaderContainer
        {
            get { return mAltitudeShaderContainer; }
            set { mAltitudeShaderContainer = value; }
        }

        public WCMultiTextureShaderContainer MultiTextureShaderContainer
        {
            get { return mMultiTextureShaderContainer; }
            set { mMultiTextureShaderContainer = value; }
        }

        public WCWangTilesShaderContainer WangTilesShaderContainer
        {
            get { return mWangTilesShaderContainer; }
            set { mWangTilesShaderContainer = value; }
        }

        public WCMaxwellShaderContainer MaxwellShaderContainer
        {
            get { return mMaxwellShaderContainer; }
            set { mMaxwellShaderContainer = value; }
        }

        public WCMatteShadowShaderContainer MatteShadowShaderContainer
        {
            get { return mMatteShadowShaderContainer; }
            set { mMatteShadowShaderContainer = value; }
        }

        public WCGrassShaderContainer GrassShaderContainer
        {
            get { return mGrassShaderContainer; }
            set { mGrassShaderContainer = value; }
        }


        #endregion

        #region Pointers to objects from Alhena C++

        /// <summary>
        /// Raw native pointer held as a field. The garbage collector neither tracks nor frees what
        /// it points to, and any access needs an unsafe context.
        /// </summary>
        unsafe WCApplication4* CurrentApplication;

        #endregion

        #region Events, delegates

        /// <summary>
        /// Handlers receive the engine's own container, not a copy. A handler that keeps the
        /// reference will see it change on the next animation update.
        /// </summary>
        public delegate void UpdateAnimationDataHandler(WCAnimationContainer Container);
        /// <summary>
        /// Backing delegate for UIUpdateAnimationData; null means there are no subscribers. Every
        /// event in this region uses this layout of a private delegate field plus explicit add and
        /// remove accessors.
        /// </summary>
        private event UpdateAnimationDataHandler themUpdateAnimationData = null;
        public event UpdateAnimationDataHandler UIUpdateAnimationData
        {
            // Delegate.Combine appends the new handler, so handlers run in subscription order.
            // Combining with a null value leaves the list as it was, and adding the same handler
            // twice makes it run twice.
            add { themUpdateAnimationData = (UpdateAnimationDataHandler)System.Delegate.Combine(themUpdateAnimationData, value); }
            // Delegate.Remove drops the last matching occurrence of the handler. Removing one that
            // was never added changes nothing, and removing the only one sets the field back to
            // null.
            remove { themUpdateAnimationData = (UpdateAnimationDataHandler)System.Delegate.Remove(themUpdateAnimationData, value); }
        }
        /// <summary>
        /// Protected raiser. The field is copied into a local before the null test, so a handler
        /// removed between the test and the call cannot turn the invocation into a call on null.
        /// </summary>
        protected void raise_UIUpdateAnimationData(WCAnimationContainer value0)
        {
            var ev = themUpdateAnimationData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// The container reads the struct behind Data through ToManaged first, and only then are
        /// subscribers notified, so they always see the converted values. A null
        /// mAnimationContainer throws before any handler runs.
        /// </summary>
        unsafe public new void UpdateAnimationData(XCAnimationData* Data)
        {
            mAnimationContainer.ToManaged(Data);
            // With no subscribers, the conversion still happens and the method simply returns. The
            // container then holds the new data for whoever reads it later.
            if (this.themUpdateAnimationData != null)
                this.themUpdateAnimationData(mAnimationContainer);
        }

        /// <summary>
        /// Same shape as the animation handler, carrying the perspective container.
        /// </summary>
        public delegate void UpdatePerspectiveDataHandler(WCPerspectiveContainer Container);
        private event UpdatePerspectiveDataHandler themUpdatePerspectiveData = null;
        public event UpdatePerspectiveDataHandler UIUpdatePerspectiveData
        {
            add { themUpdatePerspectiveData = (UpdatePerspectiveDataHandler)System.Delegate.Combine(themUpdatePerspectiveData, value); }
            remove { themUpdatePerspectiveData = (UpdatePerspectiveDataHandler)System.Delegate.Remove(themUpdatePerspectiveData, value); }
        }
        /// <summary>
        /// Raises with any container the caller supplies, not necessarily mPerspectiveContainer,
        /// and does not convert anything first.
        /// </summary>
        protected void raise_UIUpdatePerspectiveData(WCPerspectiveContainer value0)
        {
            var ev = themUpdatePerspectiveData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts the perspective struct into mPerspectiveContainer, then notifies. The container
        /// must already have been assigned through PerspectiveContainer.
        /// </summary>
        unsafe public new void UpdatePerspectiveData(XCPerspectiveData* Data)
        {
            mPerspectiveContainer.ToManaged(Data);
            if (this.themUpdatePerspectiveData != null)
                this.themUpdatePerspectiveData(mPerspectiveContainer);
        }

        /// <summary>
        /// The handler and event use the InsertionView name, while the field and property drop the
        /// View suffix. They still refer to one container.
        /// </summary>
        public delegate void UpdateInsertionViewDataHandler(WCInsertionViewContainer Container);
        private event UpdateInsertionViewDataHandler themUpdateInsertionViewData = null;
        public event UpdateInsertionViewDataHandler UIUpdateInsertionViewData
        {
            add { themUpdateInsertionViewData = (UpdateInsertionViewDataHandler)System.Delegate.Combine(themUpdateInsertionViewData, value); }
            remove { themUpdateInsertionViewData = (UpdateInsertionViewDataHandler)System.Delegate.Remove(themUpdateInsertionViewData, value); }
        }
        protected void raise_UIUpdateInsertionViewData(WCInsertionViewContainer value0)
        {
            var ev = themUpdateInsertionViewData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills mInsertionContainer from the struct and then raises UIUpdateInsertionViewData with
        /// it.
        /// </summary>
        unsafe public new void UpdateInsertionViewData(XCInsertionViewData* Data)
        {
            mInsertionContainer.ToManaged(Data);
            if (this.themUpdateInsertionViewData != null)
                this.themUpdateInsertionViewData(mInsertionContainer);
        }

        /// <summary>
        /// Panorama handler type; subscribers receive mPanoramaV2Container after each conversion.
        /// </summary>
        public delegate void UpdatePanoramaV2DataHandler(WCPanoramaV2Container Container);
        private event UpdatePanoramaV2DataHandler themUpdatePanoramaV2Data = null;
        public event UpdatePanoramaV2DataHandler UIUpdatePanoramaV2Data
        {
            add { themUpdatePanoramaV2Data = (UpdatePanoramaV2DataHandler)System.Delegate.Combine(themUpdatePanoramaV2Data, value); }
            remove { themUpdatePanoramaV2Data = (UpdatePanoramaV2DataHandler)System.Delegate.Remove(themUpdatePanoramaV2Data, value); }
        }
        protected void raise_UIUpdatePanoramaV2Data(WCPanoramaV2Container value0)
        {
            var ev = themUpdatePanoramaV2Data; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Conversion and notification for panorama data. The panorama manager held in
        /// mPanoramaV2Mgr is not involved.
        /// </summary>
        unsafe public new void UpdatePanoramaV2Data(XCPanoramaV2Data* Data)
        {
            mPanoramaV2Container.ToManaged(Data);
            if (this.themUpdatePanoramaV2Data != null)
                this.themUpdatePanoramaV2Data(mPanoramaV2Container);
        }

        /// <summary>
        /// The handler and container use the Parallel name, while the incoming struct type is
        /// XCParallelViewData.
        /// </summary>
        public delegate void UpdateParallelDataHandler(WCParallelContainer Container);
        private event UpdateParallelDataHandler themUpdateParallelData = null;
        public event UpdateParallelDataHandler UIUpdateParallelData
        {
            add { themUpdateParallelData = (UpdateParallelDataHandler)System.Delegate.Combine(themUpdateParallelData, value); }
            remove { themUpdateParallelData = (UpdateParallelDataHandler)System.Delegate.Remove(themUpdateParallelData, value); }
        }
        protected void raise_UIUpdateParallelData(WCParallelContainer value0)
        {
            var ev = themUpdateParallelData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts the parallel-view struct into mParallelContainer, then raises
        /// UIUpdateParallelData with the container.
        /// </summary>
        unsafe public new void UpdateParallelData(XCParallelViewData* Data)
        {
            mParallelContainer.ToManaged(Data);
            if (this.themUpdateParallelData != null)
                this.themUpdateParallelData(mParallelContainer);
        }

        /// <summary>
        /// VR object handler; unlike the other object kinds, this update does not feed the
        /// sub-inspector.
        /// </summary>
        public delegate void UpdateVRObjectDataHandler(WCVRObjectContainer Container);
        private event UpdateVRObjectDataHandler themUpdateVRObjectData = null;
        public event UpdateVRObjectDataHandler UIUpdateVRObjectData
        {
            add { themUpdateVRObjectData = (UpdateVRObjectDataHandler)System.Delegate.Combine(themUpdateVRObjectData, value); }
            remove { themUpdateVRObjectData = (UpdateVRObjectDataHandler)System.Delegate.Remove(themUpdateVRObjectData, value); }
        }
        protected void raise_UIUpdateVRObjectData(WCVRObjectContainer value0)
        {
            var ev = themUpdateVRObjectData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Plain path: ToManaged on mVRObjectContainer, then notify. WSubInspector is left
        /// untouched here, unlike in the four object methods further down.
        /// </summary>
        unsafe public new void UpdateVRObjectData(XCVRObjectData* Data)
        {
            mVRObjectContainer.ToManaged(Data);
            if (this.themUpdateVRObjectData != null)
                this.themUpdateVRObjectData(mVRObjectContainer);
        }

        /// <summary>
        /// Heliodon handler type; receives mHeliodonContainer.
        /// </summary>
        public delegate void UpdateHeliodonDataHandler(WCHeliodonContainer Container);
        private event UpdateHeliodonDataHandler themUpdateHeliodonData = null;
        public event UpdateHeliodonDataHandler UIUpdateHeliodonData
        {
            add { themUpdateHeliodonData = (UpdateHeliodonDataHandler)System.Delegate.Combine(themUpdateHeliodonData, value); }
            remove { themUpdateHeliodonData = (UpdateHeliodonDataHandler)System.Delegate.Remove(themUpdateHeliodonData, value); }
        }
        protected void raise_UIUpdateHeliodonData(WCHeliodonContainer value0)
        {
            var ev = themUpdateHeliodonData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills the heliodon container only. mHeliodonMgr, a separate field, is neither read nor
        /// changed by this call.
        /// </summary>
        unsafe public new void UpdateHeliodonData(XCHeliodonData* Data)
        {
            mHeliodonContainer.ToManaged(Data);
            if (this.themUpdateHeliodonData != null)
                this.themUpdateHeliodonData(mHeliodonContainer);
        }

        /// <summary>
        /// Animated-object handler. By the time it runs, the sub-inspector already points at this
        /// object's base data.
        /// </summary>
        public delegate void UpdateAnimatedObjectDataHandler(WCAnimatedObjectContainer Container);
        private event UpdateAnimatedObjectDataHandler themUpdateAnimatedObjectData = null;
        public event UpdateAnimatedObjectDataHandler UIUpdateAnimatedObjectData
        {
            add { themUpdateAnimatedObjectData = (UpdateAnimatedObjectDataHandler)System.Delegate.Combine(themUpdateAnimatedObjectData, value); }
            remove { themUpdateAnimatedObjectData = (UpdateAnimatedObjectDataHandler)System.Delegate.Remove(themUpdateAnimatedObjectData, value); }
        }
        protected void raise_UIUpdateAnimatedObjectData(WCAnimatedObjectContainer value0)
        {
            var ev = themUpdateAnimatedObjectData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Object variant of the update path. After conversion, the sub-inspector is pointed at the
        /// container's ObjectContainer before any subscriber runs. Both mAnimatedObjectContainer
        /// and mSubInspector must be non-null.
        /// </summary>
        unsafe public new void UpdateAnimatedObjectData(XCAnimatedObjectData* Data)
        {
            mAnimatedObjectContainer.ToManaged(Data);
            // Order matters. ObjectContainer is read after ToManaged, so the sub-inspector gets
            // the value left by this conversion rather than by the previous one.
            mSubInspector.ObjectBaseContainer = mAnimatedObjectContainer.ObjectContainer;
            if (this.themUpdateAnimatedObjectData != null)
                this.themUpdateAnimatedObjectData(mAnimatedObjectContainer);
        }

        /// <summary>
        /// Billboard-object handler; shares the sub-inspector step with the other object kinds.
        /// </summary>
        public delegate void UpdateBillboardObjectDataHandler(WCBillboardObjectContainer Container);
        private event UpdateBillboardObjectDataHandler themUpdateBillboardObjectData = null;
        public event UpdateBillboardObjectDataHandler UIUpdateBillboardObjectData
        {
            add { themUpdateBillboardObjectData = (UpdateBillboardObjectDataHandler)System.Delegate.Combine(themUpdateBillboardObjectData, value); }
            remove { themUpdateBillboardObjectData = (UpdateBillboardObjectDataHandler)System.Delegate.Remove(themUpdateBillboardObjectData, value); }
        }
        protected void raise_UIUpdateBillboardObjectData(WCBillboardObjectContainer value0)
        {
            var ev = themUpdateBillboardObjectData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same three steps as the animated-object update: convert, hand ObjectContainer to the
        /// sub-inspector, then notify billboard subscribers.
        /// </summary>
        unsafe public new void UpdateBillboardObjectData(XCBillboardObjectData* Data)
        {
            mBillboardObjectContainer.ToManaged(Data);
            // Overwrites whatever object the sub-inspector held before, so the sub-inspector
            // always reflects the object kind updated most recently.
            mSubInspector.ObjectBaseContainer = mBillboardObjectContainer.ObjectContainer;
            if (this.themUpdateBillboardObjectData != null)
                this.themUpdateBillboardObjectData(mBillboardObjectContainer);
        }

        /// <summary>
        /// Plant-object handler type.
        /// </summary>
        public delegate void UpdatePlantObjectDataHandler(WCPlantObjectContainer Container);
        private event UpdatePlantObjectDataHandler themUpdatePlantObjectData = null;
        public event UpdatePlantObjectDataHandler UIUpdatePlantObjectData
        {
            add { themUpdatePlantObjectData = (UpdatePlantObjectDataHandler)System.Delegate.Combine(themUpdatePlantObjectData, value); }
            remove { themUpdatePlantObjectData = (UpdatePlantObjectDataHandler)System.Delegate.Remove(themUpdatePlantObjectData, value); }
        }
        protected void raise_UIUpdatePlantObjectData(WCPlantObjectContainer value0)
        {
            var ev = themUpdatePlantObjectData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts plant data, points the sub-inspector at its ObjectContainer, then raises
        /// UIUpdatePlantObjectData.
        /// </summary>
        unsafe public new void UpdatePlantObjectData(XCPlantObjectData* Data)
        {
            mPlantObjectContainer.ToManaged(Data);
            mSubInspector.ObjectBaseContainer = mPlantObjectContainer.ObjectContainer;
            if (this.themUpdatePlantObjectData != null)
                this.themUpdatePlantObjectData(mPlantObjectContainer);
        }

        /// <summary>
        /// One handler type serves both standard and light objects. Subscribers tell the two apart
        /// from the container's contents, not from which event fired.
        /// </summary>
        public delegate void UpdateStandardOrLightObjectDataHandler(WCStandardOrLightObjectContainer Container);
        private event UpdateStandardOrLightObjectDataHandler themUpdateStandardOrLightObjectData = null;
        public event UpdateStandardOrLightObjectDataHandler UIUpdateStandardOrLightObjectData
        {
            add { themUpdateStandardOrLightObjectData = (UpdateStandardOrLightObjectDataHandler)System.Delegate.Combine(themUpdateStandardOrLightObjectData, value); }
            remove { themUpdateStandardOrLightObjectData = (UpdateStandardOrLightObjectDataHandler)System.Delegate.Remove(themUpdateStandardOrLightObjectData, value); }
        }
        protected void raise_UIUpdateStandardOrLightObjectData(WCStandardOrLightObjectContainer value0)
        {
            var ev = themUpdateStandardOrLightObjectData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same object path as the other three kinds, using mStandardOrLightObjectContainer.
        /// </summary>
        unsafe public new void UpdateStandardOrLightObjectData(XCStandardOrLightObjectData* Data)
        {
            mStandardOrLightObjectContainer.ToManaged(Data);
            // If mSubInspector is null, this throws after the conversion has already happened, so
            // the container is updated even though no handler is notified.
            mSubInspector.ObjectBaseContainer = mStandardOrLightObjectContainer.ObjectContainer;
            if (this.themUpdateStandardOrLightObjectData != null)
                this.themUpdateStandardOrLightObjectData(mStandardOrLightObjectContainer);
        }

        /// <summary>
        /// Layer handler type; receives mLayerContainer.
        /// </summary>
        public delegate void UpdateLayerDataHandler(WCLayerContainer Container);
        private event UpdateLayerDataHandler themUpdateLayerData = null;
        public event UpdateLayerDataHandler UIUpdateLayerData
        {
            add { themUpdateLayerData = (UpdateLayerDataHandler)System.Delegate.Combine(themUpdateLayerData, value); }
            remove { themUpdateLayerData = (UpdateLayerDataHandler)System.Delegate.Remove(themUpdateLayerData, value); }
        }
        protected void raise_UIUpdateLayerData(WCLayerContainer value0)
        {
            var ev = themUpdateLayerData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Plain path for layers: convert into mLayerContainer, then notify. The sub-inspector is
        /// not touched.
        /// </summary>
        unsafe public new void UpdateLayerData(XCLayerData* Data)
        {
            mLayerContainer.ToManaged(Data);
            if (this.themUpdateLayerData != null)
                this.themUpdateLayerData(mLayerContainer);
        }

        /// <summary>
        /// Light handler type. It is distinct from the standard-or-light object handler above and
        /// carries a different container.
        /// </summary>
        public delegate void UpdateLightDataHandler(WCLightContainer Container);
        private event UpdateLightDataHandler themUpdateLightData = null;
        public event UpdateLightDataHandler UIUpdateLightData
        {
            add { themUpdateLightData = (UpdateLightDataHandler)System.Delegate.Combine(themUpdateLightData, value); }
            remove { themUpdateLightData = (UpdateLightDataHandler)System.Delegate.Remove(themUpdateLightData, value); }
        }
        protected void raise_UIUpdateLightData(WCLightContainer value0)
        {
            var ev = themUpdateLightData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mLightContainer and notifies light subscribers. mLightMgr, the light
        /// manager field, is not used here.
        /// </summary>
        unsafe public new void UpdateLightData(XCLightData* Data)
        {
            mLightContainer.ToManaged(Data);
            if (this.themUpdateLightData != null)
                this.themUpdateLightData(mLightContainer);
        }

        /// <summary>
        /// From here on, every shader and mapping update follows the plain path: convert into its
        /// own container, then notify, without touching the sub-inspector.
        /// </summary>
        public delegate void UpdateDoschShaderDataHandler(WCDoschShaderContainer Container);
        private event UpdateDoschShaderDataHandler themUpdateDoschShaderData = null;
        public event UpdateDoschShaderDataHandler UIUpdateDoschShaderData
        {
            add { themUpdateDoschShaderData = (UpdateDoschShaderDataHandler)System.Delegate.Combine(themUpdateDoschShaderData, value); }
            remove { themUpdateDoschShaderData = (UpdateDoschShaderDataHandler)System.Delegate.Remove(themUpdateDoschShaderData, value); }
        }
        protected void raise_UIUpdateDoschShaderData(WCDoschShaderContainer value0)
        {
            var ev = themUpdateDoschShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts the struct into mDoschShaderContainer and raises UIUpdateDoschShaderData. That
        /// container must already be assigned.
        /// </summary>
        unsafe public new void UpdateDoschShaderData(XCDoschShaderData* Data)
        {
            mDoschShaderContainer.ToManaged(Data);
            if (this.themUpdateDoschShaderData != null)
                this.themUpdateDoschShaderData(mDoschShaderContainer);
        }

        /// <summary>
        /// Texture mapping handler type; receives the general mapping container.
        /// </summary>
        public delegate void UpdateTextureMappingDataHandler(WCTextureMappingContainer Container);
        private event UpdateTextureMappingDataHandler themUpdateTextureMappingData = null;
        public event UpdateTextureMappingDataHandler UIUpdateTextureMappingData
        {
            add { themUpdateTextureMappingData = (UpdateTextureMappingDataHandler)System.Delegate.Combine(themUpdateTextureMappingData, value); }
            remove { themUpdateTextureMappingData = (UpdateTextureMappingDataHandler)System.Delegate.Remove(themUpdateTextureMappingData, value); }
        }
        protected void raise_UIUpdateTextureMappingData(WCTextureMappingContainer value0)
        {
            var ev = themUpdateTextureMappingData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Refreshes only mTextureMappingContainer. Billboard mapping data arrives through its own
        /// method and container below.
        /// </summary>
        unsafe public new void UpdateTextureMappingData(XCTextureMappingData* Data)
        {
            mTextureMappingContainer.ToManaged(Data);
            if (this.themUpdateTextureMappingData != null)
                this.themUpdateTextureMappingData(mTextureMappingContainer);
        }

        /// <summary>
        /// Billboard texture mapping handler type, kept apart from the general mapping handler.
        /// </summary>
        public delegate void UpdateBillboardTextureMappingDataHandler(WCBillboardTextureMappingContainer Container);
        private event UpdateBillboardTextureMappingDataHandler themUpdateBillboardTextureMappingData = null;
        public event UpdateBillboardTextureMappingDataHandler UIUpdateBillboardTextureMappingData
        {
            add { themUpdateBillboardTextureMappingData = (UpdateBillboardTextureMappingDataHandler)System.Delegate.Combine(themUpdateBillboardTextureMappingData, value); }
            remove { themUpdateBillboardTextureMappingData = (UpdateBillboardTextureMappingDataHandler)System.Delegate.Remove(themUpdateBillboardTextureMappingData, value); }
        }
        protected void raise_UIUpdateBillboardTextureMappingData(WCBillboardTextureMappingContainer value0)
        {
            var ev = themUpdateBillboardTextureMappingData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mBillboardTextureMappingContainer and notifies its own subscribers.
        /// Listeners on UIUpdateTextureMappingData are not called.
        /// </summary>
        unsafe public new void UpdateBillboardTextureMappingData(XCBillboardTextureMappingData* Data)
        {
            mBillboardTextureMappingContainer.ToManaged(Data);
            if (this.themUpdateBillboardTextureMappingData != null)
                this.themUpdateBillboardTextureMappingData(mBillboardTextureMappingContainer);
        }

        /// <summary>
        /// Default shader handler type.
        /// </summary>
        public delegate void UpdateDefaultShaderDataHandler(WCDefaultShaderContainer Container);
        private event UpdateDefaultShaderDataHandler themUpdateDefaultShaderData = null;
        public event UpdateDefaultShaderDataHandler UIUpdateDefaultShaderData
        {
            add { themUpdateDefaultShaderData = (UpdateDefaultShaderDataHandler)System.Delegate.Combine(themUpdateDefaultShaderData, value); }
            remove { themUpdateDefaultShaderData = (UpdateDefaultShaderDataHandler)System.Delegate.Remove(themUpdateDefaultShaderData, value); }
        }
        protected void raise_UIUpdateDefaultShaderData(WCDefaultShaderContainer value0)
        {
            var ev = themUpdateDefaultShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Plain shader update: ToManaged on mDefaultShaderContainer, then raise
        /// UIUpdateDefaultShaderData.
        /// </summary>
        unsafe public new void UpdateDefaultShaderData(XCDefaultShaderData* Data)
        {
            mDefaultShaderContainer.ToManaged(Data);
            if (this.themUpdateDefaultShaderData != null)
                this.themUpdateDefaultShaderData(mDefaultShaderContainer);
        }

        /// <summary>
        /// Expert shader handler type.
        /// </summary>
        public delegate void UpdateExpertShaderDataHandler(WCExpertShaderContainer Container);
        private event UpdateExpertShaderDataHandler themUpdateExpertShaderData = null;
        public event UpdateExpertShaderDataHandler UIUpdateExpertShaderData
        {
            add { themUpdateExpertShaderData = (UpdateExpertShaderDataHandler)System.Delegate.Combine(themUpdateExpertShaderData, value); }
            remove { themUpdateExpertShaderData = (UpdateExpertShaderDataHandler)System.Delegate.Remove(themUpdateExpertShaderData, value); }
        }
        protected void raise_UIUpdateExpertShaderData(WCExpertShaderContainer value0)
        {
            var ev = themUpdateExpertShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same conversion-then-notify sequence, targeting mExpertShaderContainer.
        /// </summary>
        unsafe public new void UpdateExpertShaderData(XCExpertShaderData* Data)
        {
            mExpertShaderContainer.ToManaged(Data);
            if (this.themUpdateExpertShaderData != null)
                this.themUpdateExpertShaderData(mExpertShaderContainer);
        }

        /// <summary>
        /// Fresnel water shader handler type.
        /// </summary>
        public delegate void UpdateFresnelWaterShaderDataHandler(WCFresnelWaterShaderContainer Container);
        private event UpdateFresnelWaterShaderDataHandler themUpdateFresnelWaterShaderData = null;
        public event UpdateFresnelWaterShaderDataHandler UIUpdateFresnelWaterShaderData
        {
            add { themUpdateFresnelWaterShaderData = (UpdateFresnelWaterShaderDataHandler)System.Delegate.Combine(themUpdateFresnelWaterShaderData, value); }
            remove { themUpdateFresnelWaterShaderData = (UpdateFresnelWaterShaderDataHandler)System.Delegate.Remove(themUpdateFresnelWaterShaderData, value); }
        }
        protected void raise_UIUpdateFresnelWaterShaderData(WCFresnelWaterShaderContainer value0)
        {
            var ev = themUpdateFresnelWaterShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills mFresnelWaterShaderContainer and notifies. The other Fresnel variants use separate
        /// containers and events.
        /// </summary>
        unsafe public new void UpdateFresnelWaterShaderData(XCFresnelWaterShaderData* Data)
        {
            mFresnelWaterShaderContainer.ToManaged(Data);
            if (this.themUpdateFresnelWaterShaderData != null)
                this.themUpdateFresnelWaterShaderData(mFresnelWaterShaderContainer);
        }

        /// <summary>
        /// Glazing shader handler type.
        /// </summary>
        public delegate void UpdateGlazingShaderDataHandler(WCGlazingShaderContainer Container);
        private event UpdateGlazingShaderDataHandler themUpdateGlazingShaderData = null;
        public event UpdateGlazingShaderDataHandler UIUpdateGlazingShaderData
        {
            add { themUpdateGlazingShaderData = (UpdateGlazingShaderDataHandler)System.Delegate.Combine(themUpdateGlazingShaderData, value); }
            remove { themUpdateGlazingShaderData = (UpdateGlazingShaderDataHandler)System.Delegate.Remove(themUpdateGlazingShaderData, value); }
        }
        protected void raise_UIUpdateGlazingShaderData(WCGlazingShaderContainer value0)
        {
            var ev = themUpdateGlazingShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts glazing data into mGlazingShaderContainer, then raises its event.
        /// </summary>
        unsafe public new void UpdateGlazingShaderData(XCGlazingShaderData* Data)
        {
            mGlazingShaderContainer.ToManaged(Data);
            if (this.themUpdateGlazingShaderData != null)
                this.themUpdateGlazingShaderData(mGlazingShaderContainer);
        }

        /// <summary>
        /// Granulated glass shader handler type.
        /// </summary>
        public delegate void UpdateGranulatedGlassShaderDataHandler(WCGranulatedGlassShaderContainer Container);
        private event UpdateGranulatedGlassShaderDataHandler themUpdateGranulatedGlassShaderData = null;
        public event UpdateGranulatedGlassShaderDataHandler UIUpdateGranulatedGlassShaderData
        {
            add { themUpdateGranulatedGlassShaderData = (UpdateGranulatedGlassShaderDataHandler)System.Delegate.Combine(themUpdateGranulatedGlassShaderData, value); }
            remove { themUpdateGranulatedGlassShaderData = (UpdateGranulatedGlassShaderDataHandler)System.Delegate.Remove(themUpdateGranulatedGlassShaderData, value); }
        }
        protected void raise_UIUpdateGranulatedGlassShaderData(WCGranulatedGlassShaderContainer value0)
        {
            var ev = themUpdateGranulatedGlassShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same path with mGranulatedGlassShaderContainer. A null container throws before any
        /// subscriber runs.
        /// </summary>
        unsafe public new void UpdateGranulatedGlassShaderData(XCGranulatedGlassShaderData* Data)
        {
            mGranulatedGlassShaderContainer.ToManaged(Data);
            if (this.themUpdateGranulatedGlassShaderData != null)
                this.themUpdateGranulatedGlassShaderData(mGranulatedGlassShaderContainer);
        }

        /// <summary>
        /// Neon glass shader handler type; separate from neon light below.
        /// </summary>
        public delegate void UpdateNeonGlassShaderDataHandler(WCNeonGlassShaderContainer Container);
        private event UpdateNeonGlassShaderDataHandler themUpdateNeonGlassShaderData = null;
        public event UpdateNeonGlassShaderDataHandler UIUpdateNeonGlassShaderData
        {
            add { themUpdateNeonGlassShaderData = (UpdateNeonGlassShaderDataHandler)System.Delegate.Combine(themUpdateNeonGlassShaderData, value); }
            remove { themUpdateNeonGlassShaderData = (UpdateNeonGlassShaderDataHandler)System.Delegate.Remove(themUpdateNeonGlassShaderData, value); }
        }
        protected void raise_UIUpdateNeonGlassShaderData(WCNeonGlassShaderContainer value0)
        {
            var ev = themUpdateNeonGlassShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mNeonGlassShaderContainer and notifies only neon-glass subscribers.
        /// </summary>
        unsafe public new void UpdateNeonGlassShaderData(XCNeonGlassShaderData* Data)
        {
            mNeonGlassShaderContainer.ToManaged(Data);
            if (this.themUpdateNeonGlassShaderData != null)
                this.themUpdateNeonGlassShaderData(mNeonGlassShaderContainer);
        }

        /// <summary>
        /// Neon light shader handler type.
        /// </summary>
        public delegate void UpdateNeonLightShaderDataHandler(WCNeonLightShaderContainer Container);
        private event UpdateNeonLightShaderDataHandler themUpdateNeonLightShaderData = null;
        public event UpdateNeonLightShaderDataHandler UIUpdateNeonLightShaderData
        {
            add { themUpdateNeonLightShaderData = (UpdateNeonLightShaderDataHandler)System.Delegate.Combine(themUpdateNeonLightShaderData, value); }
            remove { themUpdateNeonLightShaderData = (UpdateNeonLightShaderDataHandler)System.Delegate.Remove(themUpdateNeonLightShaderData, value); }
        }
        protected void raise_UIUpdateNeonLightShaderData(WCNeonLightShaderContainer value0)
        {
            var ev = themUpdateNeonLightShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills mNeonLightShaderContainer and raises UIUpdateNeonLightShaderData.
        /// </summary>
        unsafe public new void UpdateNeonLightShaderData(XCNeonLightShaderData* Data)
        {
            mNeonLightShaderContainer.ToManaged(Data);
            if (this.themUpdateNeonLightShaderData != null)
                this.themUpdateNeonLightShaderData(mNeonLightShaderContainer);
        }

        /// <summary>
        /// Diffuse Fresnel handler type, with the container name spelled Diffus as elsewhere.
        /// </summary>
        public delegate void UpdateDiffusFresnelShaderDataHandler(WCDiffusFresnelShaderContainer Container);
        private event UpdateDiffusFresnelShaderDataHandler themUpdateDiffusFresnelShaderData = null;
        public event UpdateDiffusFresnelShaderDataHandler UIUpdateDiffusFresnelShaderData
        {
            add { themUpdateDiffusFresnelShaderData = (UpdateDiffusFresnelShaderDataHandler)System.Delegate.Combine(themUpdateDiffusFresnelShaderData, value); }
            remove { themUpdateDiffusFresnelShaderData = (UpdateDiffusFresnelShaderDataHandler)System.Delegate.Remove(themUpdateDiffusFresnelShaderData, value); }
        }
        protected void raise_UIUpdateDiffusFresnelShaderData(WCDiffusFresnelShaderContainer value0)
        {
            var ev = themUpdateDiffusFresnelShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mDiffusFresnelShaderContainer, then notifies.
        /// </summary>
        unsafe public new void UpdateDiffusFresnelShaderData(XCDiffusFresnelShaderData* Data)
        {
            mDiffusFresnelShaderContainer.ToManaged(Data);
            if (this.themUpdateDiffusFresnelShaderData != null)
                this.themUpdateDiffusFresnelShaderData(mDiffusFresnelShaderContainer);
        }

        /// <summary>
        /// Transparent Fresnel handler type.
        /// </summary>
        public delegate void UpdateTransparentFresnelShaderDataHandler(WCTransparentFresnelShaderContainer Container);
        private event UpdateTransparentFresnelShaderDataHandler themUpdateTransparentFresnelShaderData = null;
        public event UpdateTransparentFresnelShaderDataHandler UIUpdateTransparentFresnelShaderData
        {
            add { themUpdateTransparentFresnelShaderData = (UpdateTransparentFresnelShaderDataHandler)System.Delegate.Combine(themUpdateTransparentFresnelShaderData, value); }
            remove { themUpdateTransparentFresnelShaderData = (UpdateTransparentFresnelShaderDataHandler)System.Delegate.Remove(themUpdateTransparentFresnelShaderData, value); }
        }
        protected void raise_UIUpdateTransparentFresnelShaderData(WCTransparentFresnelShaderContainer value0)
        {
            var ev = themUpdateTransparentFresnelShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same path with mTransparentFresnelShaderContainer.
        /// </summary>
        unsafe public new void UpdateTransparentFresnelShaderData(XCTransparentFresnelShaderData* Data)
        {
            mTransparentFresnelShaderContainer.ToManaged(Data);
            if (this.themUpdateTransparentFresnelShaderData != null)
                this.themUpdateTransparentFresnelShaderData(mTransparentFresnelShaderContainer);
        }

        /// <summary>
        /// Handler type for the third Fresnel variant, which has its own container.
        /// </summary>
        public delegate void UpdateDoschFresnelShaderDataHandler(WCDoschFresnelShaderContainer Container);
        private event UpdateDoschFresnelShaderDataHandler themUpdateDoschFresnelShaderData = null;
        public event UpdateDoschFresnelShaderDataHandler UIUpdateDoschFresnelShaderData
        {
            add { themUpdateDoschFresnelShaderData = (UpdateDoschFresnelShaderDataHandler)System.Delegate.Combine(themUpdateDoschFresnelShaderData, value); }
            remove { themUpdateDoschFresnelShaderData = (UpdateDoschFresnelShaderDataHandler)System.Delegate.Remove(themUpdateDoschFresnelShaderData, value); }
        }
        protected void raise_UIUpdateDoschFresnelShaderData(WCDoschFresnelShaderContainer value0)
        {
            var ev = themUpdateDoschFresnelShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mDoschFresnelShaderContainer and raises its event.
        /// </summary>
        unsafe public new void UpdateDoschFresnelShaderData(XCDoschFresnelShaderData* Data)
        {
            mDoschFresnelShaderContainer.ToManaged(Data);
            if (this.themUpdateDoschFresnelShaderData != null)
                this.themUpdateDoschFresnelShaderData(mDoschFresnelShaderContainer);
        }

        /// <summary>
        /// Altitude shader handler type.
        /// </summary>
        public delegate void UpdateAltitudeShaderDataHandler(WCAltitudeShaderContainer Container);
        private event UpdateAltitudeShaderDataHandler themUpdateAltitudeShaderData = null;
        public event UpdateAltitudeShaderDataHandler UIUpdateAltitudeShaderData
        {
            add { themUpdateAltitudeShaderData = (UpdateAltitudeShaderDataHandler)System.Delegate.Combine(themUpdateAltitudeShaderData, value); }
            remove { themUpdateAltitudeShaderData = (UpdateAltitudeShaderDataHandler)System.Delegate.Remove(themUpdateAltitudeShaderData, value); }
        }
        protected void raise_UIUpdateAltitudeShaderData(WCAltitudeShaderContainer value0)
        {
            var ev = themUpdateAltitudeShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills mAltitudeShaderContainer from the struct and notifies its subscribers.
        /// </summary>
        unsafe public new void UpdateAltitudeShaderData(XCAltitudeShaderData* Data)
        {
            mAltitudeShaderContainer.ToManaged(Data);
            if (this.themUpdateAltitudeShaderData != null)
                this.themUpdateAltitudeShaderData(mAltitudeShaderContainer);
        }

        /// <summary>
        /// Multi-texture shader handler type.
        /// </summary>
        public delegate void UpdateMultiTextureShaderDataHandler(WCMultiTextureShaderContainer Container);
        private event UpdateMultiTextureShaderDataHandler themUpdateMultiTextureShaderData = null;
        public event UpdateMultiTextureShaderDataHandler UIUpdateMultiTextureShaderData
        {
            add { themUpdateMultiTextureShaderData = (UpdateMultiTextureShaderDataHandler)System.Delegate.Combine(themUpdateMultiTextureShaderData, value); }
            remove { themUpdateMultiTextureShaderData = (UpdateMultiTextureShaderDataHandler)System.Delegate.Remove(themUpdateMultiTextureShaderData, value); }
        }
        protected void raise_UIUpdateMultiTextureShaderData(WCMultiTextureShaderContainer value0)
        {
            var ev = themUpdateMultiTextureShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mMultiTextureShaderContainer, then raises UIUpdateMultiTextureShaderData.
        /// </summary>
        unsafe public new void UpdateMultiTextureShaderData(XCMultiTextureShaderData* Data)
        {
            mMultiTextureShaderContainer.ToManaged(Data);
            if (this.themUpdateMultiTextureShaderData != null)
                this.themUpdateMultiTextureShaderData(mMultiTextureShaderContainer);
        }

        /// <summary>
        /// Wang tiles shader handler type.
        /// </summary>
        public delegate void UpdateWangTilesShaderDataHandler(WCWangTilesShaderContainer Container);
        private event UpdateWangTilesShaderDataHandler themUpdateWangTilesShaderData = null;
        public event UpdateWangTilesShaderDataHandler UIUpdateWangTilesShaderData
        {
            add { themUpdateWangTilesShaderData = (UpdateWangTilesShaderDataHandler)System.Delegate.Combine(themUpdateWangTilesShaderData, value); }
            remove { themUpdateWangTilesShaderData = (UpdateWangTilesShaderDataHandler)System.Delegate.Remove(themUpdateWangTilesShaderData, value); }
        }
        protected void raise_UIUpdateWangTilesShaderData(WCWangTilesShaderContainer value0)
        {
            var ev = themUpdateWangTilesShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Same conversion-then-notify sequence for mWangTilesShaderContainer.
        /// </summary>
        unsafe public new void UpdateWangTilesShaderData(XCWangTilesShaderData* Data)
        {
            mWangTilesShaderContainer.ToManaged(Data);
            if (this.themUpdateWangTilesShaderData != null)
                this.themUpdateWangTilesShaderData(mWangTilesShaderContainer);
        }

        /// <summary>
        /// Handler type for the shader kept in mMaxwellShaderContainer.
        /// </summary>
        public delegate void UpdateMaxwellShaderDataHandler(WCMaxwellShaderContainer Container);
        private event UpdateMaxwellShaderDataHandler themUpdateMaxwellShaderData = null;
        public event UpdateMaxwellShaderDataHandler UIUpdateMaxwellShaderData
        {
            add { themUpdateMaxwellShaderData = (UpdateMaxwellShaderDataHandler)System.Delegate.Combine(themUpdateMaxwellShaderData, value); }
            remove { themUpdateMaxwellShaderData = (UpdateMaxwellShaderDataHandler)System.Delegate.Remove(themUpdateMaxwellShaderData, value); }
        }
        protected void raise_UIUpdateMaxwellShaderData(WCMaxwellShaderContainer value0)
        {
            var ev = themUpdateMaxwellShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mMaxwellShaderContainer and notifies.
        /// </summary>
        unsafe public new void UpdateMaxwellShaderData(XCMaxwellShaderData* Data)
        {
            mMaxwellShaderContainer.ToManaged(Data);
            if (this.themUpdateMaxwellShaderData != null)
                this.themUpdateMaxwellShaderData(mMaxwellShaderContainer);
        }

        /// <summary>
        /// Matte shadow shader handler type.
        /// </summary>
        public delegate void UpdateMatteShadowShaderDataHandler(WCMatteShadowShaderContainer Container);
        private event UpdateMatteShadowShaderDataHandler themUpdateMatteShadowShaderData = null;
        public event UpdateMatteShadowShaderDataHandler UIUpdateMatteShadowShaderData
        {
            add { themUpdateMatteShadowShaderData = (UpdateMatteShadowShaderDataHandler)System.Delegate.Combine(themUpdateMatteShadowShaderData, value); }
            remove { themUpdateMatteShadowShaderData = (UpdateMatteShadowShaderDataHandler)System.Delegate.Remove(themUpdateMatteShadowShaderData, value); }
        }
        protected void raise_UIUpdateMatteShadowShaderData(WCMatteShadowShaderContainer value0)
        {
            var ev = themUpdateMatteShadowShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Fills mMatteShadowShaderContainer and raises its event.
        /// </summary>
        unsafe public new void UpdateMatteShadowShaderData(XCMatteShadowShaderData* Data)
        {
            mMatteShadowShaderContainer.ToManaged(Data);
            if (this.themUpdateMatteShadowShaderData != null)
                this.themUpdateMatteShadowShaderData(mMatteShadowShaderContainer);
        }

        /// <summary>
        /// Grass shader handler type, the last of the data-container events.
        /// </summary>
        public delegate void UpdateGrassShaderDataHandler(WCGrassShaderContainer Container);
        private event UpdateGrassShaderDataHandler themUpdateGrassShaderData = null;
        public event UpdateGrassShaderDataHandler UIUpdateGrassShaderData
        {
            add { themUpdateGrassShaderData = (UpdateGrassShaderDataHandler)System.Delegate.Combine(themUpdateGrassShaderData, value); }
            remove { themUpdateGrassShaderData = (UpdateGrassShaderDataHandler)System.Delegate.Remove(themUpdateGrassShaderData, value); }
        }
        protected void raise_UIUpdateGrassShaderData(WCGrassShaderContainer value0)
        {
            var ev = themUpdateGrassShaderData; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Converts into mGrassShaderContainer, then notifies grass subscribers.
        /// </summary>
        unsafe public new void UpdateGrassShaderData(XCGrassShaderData* Data)
        {
            mGrassShaderContainer.ToManaged(Data);
            if (this.themUpdateGrassShaderData != null)
                this.themUpdateGrassShaderData(mGrassShaderContainer);
        }

        /// <summary>
        /// The handler receives width, height and a raw buffer address, in that order. Its
        /// parameter names (inWidth, Height) differ in style, but the positions are what matter.
        /// </summary>
        public delegate void UpdateImage2Handler(int inWidth, int Height, IntPtr bmp);
        private event UpdateImage2Handler themUpdateImage2 = null;
        public event UpdateImage2Handler UIUpdateImage2
        {
            add { themUpdateImage2 = (UpdateImage2Handler)System.Delegate.Combine(themUpdateImage2, value); }
            remove { themUpdateImage2 = (UpdateImage2Handler)System.Delegate.Remove(themUpdateImage2, value); }
        }
        protected void raise_UIUpdateImage2(int value0, int value1, IntPtr value2)
        {
            var ev = themUpdateImage2; if (ev != null) {
                ev(value0, value1, value2);
            }
        }
        /// <summary>
        /// The byte pointer is wrapped as an IntPtr and the pixels are not copied, so handlers must
        /// finish with the buffer before the caller frees or reuses it. The sizes are cast from
        /// uint to int in the default unchecked context: 1920 stays 1920, but 3,000,000,000 would
        /// arrive as -1,294,967,296.
        /// </summary>
        unsafe public new void UpdateImage2(uint inWidth, uint inHeight, byte* inBuffer)
        {
            IntPtr bmp = (System.IntPtr)inBuffer;
            if (this.themUpdateImage2 != null)
                this.themUpdateImage2((int)inWidth, (int)inHeight, bmp);
        }

        /// <summary>
        /// Single-argument image channel. Only the pointer is passed, so a handler needs to know
        /// size and layout by some other means.
        /// </summary>
        public delegate void UpdateImageHandler(IntPtr bmp);
        private event UpdateImageHandler themUpdateImage = null;
        public event UpdateImageHandler UIUpdateImage
        {
            add { themUpdateImage = (UpdateImageHandler)System.Delegate.Combine(themUpdateImage, value); }
            remove { themUpdateImage = (UpdateImageHandler)System.Delegate.Remove(themUpdateImage, value); }
        }
        protected void raise_UIUpdateImage(System.IntPtr value0)
        {
            var ev = themUpdateImage; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Forwards the pointer unchanged. Nothing here reads or validates it, and IntPtr.Zero
        /// reaches handlers as it is.
        /// </summary>
        public new void UpdateImage(IntPtr bmp)
        {
            if (this.themUpdateImage != null)
                this.themUpdateImage(bmp);
        }

        /// <summary>
        /// A separate event from UIUpdateImage, so a subscriber can follow just this stream. Same
        /// single-pointer signature.
        /// </summary>
        public delegate void UpdateImage2DHandler(IntPtr bmp);
        private event UpdateImage2DHandler themUpdateImage2D = null;
        public event UpdateImage2DHandler UIUpdateImage2D
        {
            add { themUpdateImage2D = (UpdateImage2DHandler)System.Delegate.Combine(themUpdateImage2D, value); }
            remove { themUpdateImage2D = (UpdateImage2DHandler)System.Delegate.Remove(themUpdateImage2D, value); }
        }
        protected void raise_UIUpdateImage2D(System.IntPtr value0)
        {
            var ev = themUpdateImage2D; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Pass-through of the pointer to UIUpdateImage2D subscribers only.
        /// </summary>
        public new void UpdateImage2D(IntPtr bmp)
        {
            if (this.themUpdateImage2D != null)
                this.themUpdateImage2D(bmp);
        }

        /// <summary>
        /// A third single-pointer image channel, kept apart from the two above.
        /// </summary>
        public delegate void UpdateImageFinalHandler(IntPtr bmp);
        private event UpdateImageFinalHandler themUpdateImageFinal = null;
        public event UpdateImageFinalHandler UIUpdateImageFinal
        {
            add { themUpdateImageFinal = (UpdateImageFinalHandler)System.Delegate.Combine(themUpdateImageFinal, value); }
            remove { themUpdateImageFinal = (UpdateImageFinalHandler)System.Delegate.Remove(themUpdateImageFinal, value); }
        }
        protected void raise_UIUpdateImageFinal(System.IntPtr value0)
        {
            var ev = themUpdateImageFinal; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Forwards to UIUpdateImageFinal subscribers. Listeners on the other image events are not
        /// called.
        /// </summary>
        public new void UpdateImageFinal(IntPtr bmp)
        {
            if (this.themUpdateImageFinal != null)
                this.themUpdateImageFinal(bmp);
        }

        /// <summary>
        /// Carries a WEUnit to subscribers. ApplyPreferences raises the same event with the unit
        /// stored in preferences.
        /// </summary>
        public delegate void UpdateUnitTypeHandler(WEUnit Unit);
        private event UpdateUnitTypeHandler themUpdateUnitType = null;
        public event UpdateUnitTypeHandler UIUpdateUnitType
        {
            add { themUpdateUnitType = (UpdateUnitTypeHandler)System.Delegate.Combine(themUpdateUnitType, value); }
            remove { themUpdateUnitType = (UpdateUnitTypeHandler)System.Delegate.Remove(themUpdateUnitType, value); }
        }
        protected void raise_UIUpdateUnitType(WEUnit value0)
        {
            var ev = themUpdateUnitType; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Only notifies. The unit stored in the preferences container is not changed, so a later
        /// ApplyPreferences can announce a different unit again.
        /// </summary>
        public new void UpdateUnitType(WEUnit Unit)
        {
            if (this.themUpdateUnitType != null)
                this.themUpdateUnitType(Unit);
        }

        /// <summary>
        /// MarshalAs(UnmanagedType.U1) makes the bool cross to native code as a single byte holding
        /// 0 or 1, instead of the default four-byte Win32 BOOL, whenever this signature is
        /// marshalled.
        /// </summary>
        public delegate void UpdateUnitAngleTypeHandler([MarshalAs(UnmanagedType.U1)] bool FocalInDegrees);
        private event UpdateUnitAngleTypeHandler themUpdateUnitAngleType = null;
        public event UpdateUnitAngleTypeHandler UIUpdateUnitAngleType
        {
            add { themUpdateUnitAngleType = (UpdateUnitAngleTypeHandler)System.Delegate.Combine(themUpdateUnitAngleType, value); }
            remove { themUpdateUnitAngleType = (UpdateUnitAngleTypeHandler)System.Delegate.Remove(themUpdateUnitAngleType, value); }
        }
        protected void raise_UIUpdateUnitAngleType([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            var ev = themUpdateUnitAngleType; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Notifies angle-unit listeners without storing the flag. SetFocalUnit, by contrast,
        /// writes mFocalInDegrees into preferences and then raises this same event through
        /// ApplyPreferences.
        /// </summary>
        public new void UpdateUnitAngleType([MarshalAs(UnmanagedType.U1)] bool FocalInDegrees)
        {
            if (this.themUpdateUnitAngleType != null)
                this.themUpdateUnitAngleType(FocalInDegrees);
        }

        /// <summary>
        /// Two arguments: which inspector, and whether to show it. Both reach every subscriber
        /// unchanged.
        /// </summary>
        public delegate void UpdateInspectorHandler(WEInspectorKind InspectorType, [MarshalAs(UnmanagedType.U1)] bool ShowInspector);
        private event UpdateInspectorHandler themUpdateInspector = null;
        public event UpdateInspectorHandler UIUpdateInspector
        {
            add { themUpdateInspector = (UpdateInspectorHandler)System.Delegate.Combine(themUpdateInspector, value); }
            remove { themUpdateInspector = (UpdateInspectorHandler)System.Delegate.Remove(themUpdateInspector, value); }
        }
        protected void raise_UIUpdateInspector(WEInspectorKind value0, [MarshalAs(UnmanagedType.U1)] bool value1)
        {
            var ev = themUpdateInspector; if (ev != null) {
                ev(value0, value1);
            }
        }
        /// <summary>
        /// Forwards both values as they are. Nothing is recorded, so the engine does not track
        /// which inspector is visible.
        /// </summary>
        public new void UpdateInspector(WEInspectorKind InspectorType, [MarshalAs(UnmanagedType.U1)] bool ShowInspector)
        {
            if (this.themUpdateInspector != null)
                this.themUpdateInspector(InspectorType, ShowInspector);
        }

        /// <summary>
        /// Answer codes for the license choice dialog. The explicit numbers fix each member's
        /// value, and because eDemo is 0, default(WELicenseAnswer) yields eDemo.
        /// </summary>
        public enum WELicenseAnswer : int
        {
            eDemo = 0,
            eKeyServer = 1,
            eActivated = 2,
            eQuit = 3,
        }

        /// <summary>
        /// Alert kinds passed to UIPlatformUserAlert. They are numbered 0 to 10 without gaps, in
        /// plain, critical and error groups.
        /// </summary>
        public enum WEAlertType : int
        {
            eTypeOk = 0,
            eTypeYesNo = 1,
            eTypeYesNoCancel = 2,
            eTypeQuit = 3,
            eTypeReplaceInstance = 4,
            eTypeCriticalOk = 5,
            eTypeCriticalYesNo = 6,
            eTypeCriticalQuit = 7,
            eTypeErrorOk = 8,
            eTypeErrorYesNo = 9,
            eTypeErrorQuit = 10,
        }

        /// <summary>
        /// eAnswerOk is 0, so each raiser here that returns default(WEAlertAnswer) reports Ok when
        /// no handler is attached.
        /// </summary>
        public enum WEAlertAnswer : int
        {
            eAnswerOk = 0,
            eAnswerYes = 1,
            eAnswerNo = 2,
            eAnswerCancel = 3,
        }

        /// <summary>
        /// Sub-inspector messages for shaders use WEUISubMessage, the same type the object variant
        /// below uses.
        /// </summary>
        public delegate void UpdateSubShaderHandler(WEUISubMessage SubInspectorType);
        private event UpdateSubShaderHandler themUpdateSubShader = null;
        public event UpdateSubShaderHandler UIUpdateSubShader
        {
            add { themUpdateSubShader = (UpdateSubShaderHandler)System.Delegate.Combine(themUpdateSubShader, value); }
            remove { themUpdateSubShader = (UpdateSubShaderHandler)System.Delegate.Remove(themUpdateSubShader, value); }
        }
        protected void raise_UIUpdateSubShader(WEUISubMessage value0)
        {
            var ev = themUpdateSubShader; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Forwards the message as it is. WSubInspector is not updated by this call.
        /// </summary>
        public new void UpdateSubShader(WEUISubMessage SubInspectorType)
        {
            if (this.themUpdateSubShader != null)
                this.themUpdateSubShader(SubInspectorType);
        }

        /// <summary>
        /// Shares WEUISubMessage with the shader variant but has its own event, so shader and
        /// object listeners stay apart.
        /// </summary>
        public delegate void UpdateSubObjectHandler(WEUISubMessage SubInspectorType);
        private event UpdateSubObjectHandler themUpdateSubObject = null;
        public event UpdateSubObjectHandler UIUpdateSubObject
        {
            add { themUpdateSubObject = (UpdateSubObjectHandler)System.Delegate.Combine(themUpdateSubObject, value); }
            remove { themUpdateSubObject = (UpdateSubObjectHandler)System.Delegate.Remove(themUpdateSubObject, value); }
        }
        protected void raise_UIUpdateSubObject(WEUISubMessage value0)
        {
            var ev = themUpdateSubObject; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Only notifies UIUpdateSubObject subscribers. Any change to the sub-inspector's object
        /// comes from the object Update...Data methods.
        /// </summary>
        public new void UpdateSubObject(WEUISubMessage SubInspectorType)
        {
            if (this.themUpdateSubObject != null)
                this.themUpdateSubObject(SubInspectorType);
        }

        /// <summary>
        /// Parameterless notification. Any copying is done by subscribers, and nothing is reported
        /// back to the caller.
        /// </summary>
        public delegate void CopyConfigFileFromPreviousVersionHandler();
        private event CopyConfigFileFromPreviousVersionHandler themCopyConfigFileFromPreviousVersion = null;
        public event CopyConfigFileFromPreviousVersionHandler UICopyConfigFileFromPreviousVersion
        {
            add { themCopyConfigFileFromPreviousVersion = (CopyConfigFileFromPreviousVersionHandler)System.Delegate.Combine(themCopyConfigFileFromPreviousVersion, value); }
            remove { themCopyConfigFileFromPreviousVersion = (CopyConfigFileFromPreviousVersionHandler)System.Delegate.Remove(themCopyConfigFileFromPreviousVersion, value); }
        }
        protected void raise_UICopyConfigFileFromPreviousVersion()
        {
            var ev = themCopyConfigFileFromPreviousVersion; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Returns immediately when no one listens, with no indication that nothing was copied.
        /// </summary>
        public new void CopyConfigFileFromPreviousVersion()
        {
            if (this.themCopyConfigFileFromPreviousVersion != null)
                this.themCopyConfigFileFromPreviousVersion();
        }

        /// <summary>
        /// Parameterless request to add default scenes; the result stays with the subscribers.
        /// </summary>
        public delegate void AddDefaultScenesHandler();
        private event AddDefaultScenesHandler themAddDefaultScenes = null;
        public event AddDefaultScenesHandler UIAddDefaultScenes
        {
            add { themAddDefaultScenes = (AddDefaultScenesHandler)System.Delegate.Combine(themAddDefaultScenes, value); }
            remove { themAddDefaultScenes = (AddDefaultScenesHandler)System.Delegate.Remove(themAddDefaultScenes, value); }
        }
        protected void raise_UIAddDefaultScenes()
        {
            var ev = themAddDefaultScenes; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Fire-and-forget. With several subscribers, each runs in subscription order.
        /// </summary>
        public new void AddDefaultScenes()
        {
            if (this.themAddDefaultScenes != null)
                this.themAddDefaultScenes();
        }

        /// <summary>
        /// Parameterless postcards request. GetPostcardPath further down is a separate query and is
        /// not used here.
        /// </summary>
        public delegate void AddDefaultPostcardsHandler();
        private event AddDefaultPostcardsHandler themAddDefaultPostcards = null;
        public event AddDefaultPostcardsHandler UIAddDefaultPostcards
        {
            add { themAddDefaultPostcards = (AddDefaultPostcardsHandler)System.Delegate.Combine(themAddDefaultPostcards, value); }
            remove { themAddDefaultPostcards = (AddDefaultPostcardsHandler)System.Delegate.Remove(themAddDefaultPostcards, value); }
        }
        protected void raise_UIAddDefaultPostcards()
        {
            var ev = themAddDefaultPostcards; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the request. The postcard folder path is not passed, so handlers look it up
        /// themselves.
        /// </summary>
        public new void AddDefaultPostcards()
        {
            if (this.themAddDefaultPostcards != null)
                this.themAddDefaultPostcards();
        }

        /// <summary>
        /// The handler type takes the enum, while the public SetCursor below takes a raw int.
        /// </summary>
        public delegate void SetCursorHandler(WEPreviewCursors Cursor);
        private event SetCursorHandler themSetCursor = null;
        public event SetCursorHandler UISetCursor
        {
            add { themSetCursor = (SetCursorHandler)System.Delegate.Combine(themSetCursor, value); }
            remove { themSetCursor = (SetCursorHandler)System.Delegate.Remove(themSetCursor, value); }
        }
        protected void raise_UISetCursor(WEPreviewCursors value0)
        {
            var ev = themSetCursor; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// The int is cast straight to WEPreviewCursors. C# enum casts do not check range, so a
        /// number with no named member is passed on as that number.
        /// </summary>
        public new void SetCursor(int Cursor)
        {
            if (this.themSetCursor != null)
                this.themSetCursor((WEPreviewCursors)Cursor);
        }

        /// <summary>
        /// Returns the user's choice. DemoAvailable travels as a one-byte bool, and Message is
        /// shown as given.
        /// </summary>
        public delegate WELicenseAnswer ShowLicenseChoiceDialogHandler(
            [MarshalAs(UnmanagedType.U1)] bool DemoAvailable,
            string Message);
        private event ShowLicenseChoiceDialogHandler themShowLicenseChoiceDialog = null;
        public event ShowLicenseChoiceDialogHandler UIShowLicenseChoiceDialog
        {
            add { themShowLicenseChoiceDialog = (ShowLicenseChoiceDialogHandler)System.Delegate.Combine(themShowLicenseChoiceDialog, value); }
            remove { themShowLicenseChoiceDialog = (ShowLicenseChoiceDialogHandler)System.Delegate.Remove(themShowLicenseChoiceDialog, value); }
        }
        /// <summary>
        /// With several subscribers, all of them run and the last one's answer is returned. With
        /// none, the result is default, which is eDemo (0).
        /// </summary>
        protected WELicenseAnswer raise_UIShowLicenseChoiceDialog([MarshalAs(UnmanagedType.U1)] bool value0, string value1)
        {
            var ev = themShowLicenseChoiceDialog; if (ev != null){
                return ev(value0, value1);
            }
            return default(WELicenseAnswer);
        }

        /// <summary>
        /// This dialog returns an alert answer, not a license answer, so handlers reply with Ok,
        /// Yes, No or Cancel.
        /// </summary>
        public delegate WEAlertAnswer ShowMelravanIDDialogHandler();
        private event ShowMelravanIDDialogHandler themShowMelravanIDDialog = null;
        public event ShowMelravanIDDialogHandler UIShowMelravanIDDialog
        {
            add { themShowMelravanIDDialog = (ShowMelravanIDDialogHandler)System.Delegate.Combine(themShowMelravanIDDialog, value); }
            remove { themShowMelravanIDDialog = (ShowMelravanIDDialogHandler)System.Delegate.Remove(themShowMelravanIDDialog, value); }
        }
        /// <summary>
        /// No subscriber gives eAnswerOk (0) without any dialog being shown.
        /// </summary>
        protected WEAlertAnswer raise_UIShowMelravanIDDialog()
        {
            var ev = themShowMelravanIDDialog; if (ev != null){
                return ev();
            }
            return default(WEAlertAnswer);
        }
        /// <summary>
        /// Public counterpart of the raiser with the same rule: the last handler's answer, or
        /// eAnswerOk when none is attached.
        /// </summary>
        public new WEAlertAnswer ShowMelravanIDDialog()
        {
            return this.themShowMelravanIDDialog != null ? this.themShowMelravanIDDialog() : default(WEAlertAnswer);
        }

        /// <summary>
        /// Show request for the upload dialog. Hiding is a separate event below, so a listener must
        /// subscribe to both to follow visibility.
        /// </summary>
        public delegate void UploadToTwinlinkerDialogHandler();

        private event UploadToTwinlinkerDialogHandler themUploadToTwinlinkerDialog = null;
        public event UploadToTwinlinkerDialogHandler UIShowUploadToTwinlinkerDialog
        {
            add { themUploadToTwinlinkerDialog = (UploadToTwinlinkerDialogHandler)System.Delegate.Combine(themUploadToTwinlinkerDialog, value); }
            remove { themUploadToTwinlinkerDialog = (UploadToTwinlinkerDialogHandler)System.Delegate.Remove(themUploadToTwinlinkerDialog, value); }
        }
        /// <summary>
        /// Raiser for the show request; it takes no arguments and expects no reply.
        /// </summary>
        protected void raise_UIShowUploadToTwinlinkerDialog()
        {
            var ev = themUploadToTwinlinkerDialog; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the show request. Nothing here records that the dialog is open.
        /// </summary>
        public new void ShowUploadToTwinlinkerDialog()
        {
            if (this.themUploadToTwinlinkerDialog != null)
                this.themUploadToTwinlinkerDialog();
        }

        /// <summary>
        /// Hide counterpart of the upload dialog event.
        /// </summary>
        public delegate void HideUploadToTwinlinkerDialogHandler();

        private event HideUploadToTwinlinkerDialogHandler themHideUploadToTwinlinkerDialog = null;
        public event HideUploadToTwinlinkerDialogHandler UIHideUploadToTwinlinkerDialog
        {
            add { themHideUploadToTwinlinkerDialog = (HideUploadToTwinlinkerDialogHandler)System.Delegate.Combine(themHideUploadToTwinlinkerDialog, value); }
            remove { themHideUploadToTwinlinkerDialog = (HideUploadToTwinlinkerDialogHandler)System.Delegate.Remove(themHideUploadToTwinlinkerDialog, value); }
        }
        protected void raise_UIHideUploadToTwinlinkerDialog()
        {
            var ev = themHideUploadToTwinlinkerDialog; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the hide request. It does not check whether a show request came first.
        /// </summary>
        public void HideUploadToTwinlinkerDialog()
        {
            if (this.themHideUploadToTwinlinkerDialog != null)
                this.themHideUploadToTwinlinkerDialog();
        }

        /// <summary>
        /// 2D view show request, paired with Hide2DView below.
        /// </summary>
        public delegate void Show2DViewHandler();

        private event Show2DViewHandler themShow2DView = null;
        public event Show2DViewHandler UIShow2DView
        {
            add { themShow2DView = (Show2DViewHandler)System.Delegate.Combine(themShow2DView, value); }
            remove { themShow2DView = (Show2DViewHandler)System.Delegate.Remove(themShow2DView, value); }
        }
        protected void raise_UIShow2DView()
        {
            var ev = themShow2DView; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Notifies show listeners only. Camera2D and the 2D image channel are not touched.
        /// </summary>
        public new void Show2DView()
        {
            if (this.themShow2DView != null)
                this.themShow2DView();
        }

        /// <summary>
        /// Hide counterpart of the 2D view request.
        /// </summary>
        public delegate void Hide2DViewHandler();

        private event Hide2DViewHandler themHide2DView = null;
        public event Hide2DViewHandler UIHide2DView
        {
            add { themHide2DView = (Hide2DViewHandler)System.Delegate.Combine(themHide2DView, value); }
            remove { themHide2DView = (Hide2DViewHandler)System.Delegate.Remove(themHide2DView, value); }
        }
        protected void raise_UIHide2DView()
        {
            var ev = themHide2DView; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the hide request regardless of whether the view was shown.
        /// </summary>
        public void Hide2DView()
        {
            if (this.themHide2DView != null)
                this.themHide2DView();
        }

        /// <summary>
        /// An alert carries a string identifier, an alert kind and the message text. The handler
        /// decides how to present it and which WEAlertAnswer to return.
        /// </summary>
        public delegate WEAlertAnswer PlatformUserAlertHandler(
            string StringID,
            WEAlertType AlertType,
            string Message);
        private event PlatformUserAlertHandler themPlatformUserAlert = null;
        public event PlatformUserAlertHandler UIPlatformUserAlert
        {
            add { themPlatformUserAlert = (PlatformUserAlertHandler)System.Delegate.Combine(themPlatformUserAlert, value); }
            remove { themPlatformUserAlert = (PlatformUserAlertHandler)System.Delegate.Remove(themPlatformUserAlert, value); }
        }
        /// <summary>
        /// No subscriber means eAnswerOk (0) is returned and nothing is shown. With several
        /// subscribers, only the last answer comes back.
        /// </summary>
        protected WEAlertAnswer raise_UIPlatformUserAlert(string value0, WEAlertType value1, string value2)
        {
            var ev = themPlatformUserAlert; if (ev != null){
                return ev(value0, value1, value2);
            }
            return default(WEAlertAnswer);
        }

        /// <summary>
        /// Asks subscribers for a texture choice and gets the chosen value back as a string.
        /// </summary>
        public delegate string ChooseATextureHandler();
        private event ChooseATextureHandler themChooseATexture = null;
        public event ChooseATextureHandler UIChooseATexture
        {
            add { themChooseATexture = (ChooseATextureHandler)System.Delegate.Combine(themChooseATexture, value); }
            remove { themChooseATexture = (ChooseATextureHandler)System.Delegate.Remove(themChooseATexture, value); }
        }
        /// <summary>
        /// Returns null when nothing is subscribed. With several handlers, only the last one's
        /// string is returned.
        /// </summary>
        protected string raise_UIChooseATexture()
        {
            var ev = themChooseATexture; if (ev != null){
                return ev();
            }
            return default(string);
        }

        /// <summary>
        /// Progress reports carry a RenderProgress value. Only the protected raiser below sends
        /// them.
        /// </summary>
        public delegate void DoProgressionMessageHandler(RenderProgress inProgressInfos);
        private event DoProgressionMessageHandler themDoProgressionMessage = null;
        public event DoProgressionMessageHandler UIDoProgressionMessage
        {
            add { themDoProgressionMessage = (DoProgressionMessageHandler)System.Delegate.Combine(themDoProgressionMessage, value); }
            remove { themDoProgressionMessage = (DoProgressionMessageHandler)System.Delegate.Remove(themDoProgressionMessage, value); }
        }
        /// <summary>
        /// Passes the progress object to every subscriber in order. Nothing is returned, so
        /// handlers cannot cancel the render through this call.
        /// </summary>
        protected void raise_UIDoProgressionMessage(RenderProgress value0)
        {
            var ev = themDoProgressionMessage; if (ev != null) {
                ev(value0);
            }
        }

        /// <summary>
        /// Version query that returns a string.
        /// </summary>
        public delegate string GetVersionNumberHandler();
        private event GetVersionNumberHandler themGetVersionNumber = null;
        public event GetVersionNumberHandler UIGetVersionNumber
        {
            add { themGetVersionNumber = (GetVersionNumberHandler)System.Delegate.Combine(themGetVersionNumber, value); }
            remove { themGetVersionNumber = (GetVersionNumberHandler)System.Delegate.Remove(themGetVersionNumber, value); }
        }
        protected string raise_UIGetVersionNumber()
        {
            var ev = themGetVersionNumber; if (ev != null){
                return ev();
            }
            return default(string);
        }
        /// <summary>
        /// Returns null when no handler is attached, so callers must accept a null version string.
        /// </summary>
        public new string GetVersionNumber()
        {
            return this.themGetVersionNumber != null ? this.themGetVersionNumber() : default(string);
        }

        /// <summary>
        /// Out parameters: every handler must assign all four numbers before returning, as C#
        /// requires for out parameters.
        /// </summary>
        public delegate void GetVersionNumberOutHandler(out int Major, out int Minor, out int Rev1, out int Rev2);
        private event GetVersionNumberOutHandler themGetVersionNumberOut = null;
        public event GetVersionNumberOutHandler UIGetVersionNumberOut
        {
            add { themGetVersionNumberOut = (GetVersionNumberOutHandler)System.Delegate.Combine(themGetVersionNumberOut, value); }
            remove { themGetVersionNumberOut = (GetVersionNumberOutHandler)System.Delegate.Remove(themGetVersionNumberOut, value); }
        }
        /// <summary>
        /// Takes ref parameters so existing variables can be passed on as out. With no handler they
        /// keep their incoming values; otherwise the handler overwrites all four.
        /// </summary>
        protected void raise_UIGetVersionNumberOut(ref int value0, ref int value1, ref int value2, ref int value3)
        {
            var ev = themGetVersionNumberOut; if (ev != null) {
                ev(out value0, out value1, out value2, out value3);
            }
        }
        /// <summary>
        /// All four are zeroed first, because out parameters must be assigned on every path. With
        /// no subscriber the caller gets 0, 0, 0, 0; otherwise the handler's values replace them,
        /// and the last handler wins when several are attached.
        /// </summary>
        public new void GetVersionNumberOut(out int Major, out int Minor, out int Rev1, out int Rev2)
        {
            Major = 0; Minor = 0; Rev1 = 0; Rev2 = 0;
            if (this.themGetVersionNumberOut != null)
                this.themGetVersionNumberOut(out Major, out Minor, out Rev1, out Rev2);
        }

        /// <summary>
        /// Parameterless request to show the render window.
        /// </summary>
        public delegate void ShowRenderWindowHandler();
        private event ShowRenderWindowHandler themShowRenderWindow = null;
        public event ShowRenderWindowHandler UIShowRenderWindow
        {
            add { themShowRenderWindow = (ShowRenderWindowHandler)System.Delegate.Combine(themShowRenderWindow, value); }
            remove { themShowRenderWindow = (ShowRenderWindowHandler)System.Delegate.Remove(themShowRenderWindow, value); }
        }
        protected void raise_UIShowRenderWindow()
        {
            var ev = themShowRenderWindow; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the request. No window is created or tracked here.
        /// </summary>
        public new void ShowRenderWindow()
        {
            if (this.themShowRenderWindow != null)
                this.themShowRenderWindow();
        }

        /// <summary>
        /// Enable flag for manual view storing, sent as a one-byte bool.
        /// </summary>
        public delegate void ChangeEnableManuallyStoreViewHandler([MarshalAs(UnmanagedType.U1)] bool IsEnabled);
        private event ChangeEnableManuallyStoreViewHandler themChangeEnableManuallyStoreView = null;
        public event ChangeEnableManuallyStoreViewHandler UIChangeEnableManuallyStoreView
        {
            add { themChangeEnableManuallyStoreView = (ChangeEnableManuallyStoreViewHandler)System.Delegate.Combine(themChangeEnableManuallyStoreView, value); }
            remove { themChangeEnableManuallyStoreView = (ChangeEnableManuallyStoreViewHandler)System.Delegate.Remove(themChangeEnableManuallyStoreView, value); }
        }
        protected void raise_UIChangeEnableManuallyStoreView([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            var ev = themChangeEnableManuallyStoreView; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Forwards isEnabled unchanged. The state is not kept, so late subscribers do not learn
        /// the current value.
        /// </summary>
        public new void ChangeEnableManuallyStoreView([MarshalAs(UnmanagedType.U1)] bool isEnabled)
        {
            if (this.themChangeEnableManuallyStoreView != null)
                this.themChangeEnableManuallyStoreView(isEnabled);
        }

        /// <summary>
        /// Enable flag for the render zone button.
        /// </summary>
        public delegate void ChangeEnableRenderZoneButtonHandler([MarshalAs(UnmanagedType.U1)] bool IsEnabled);
        private event ChangeEnableRenderZoneButtonHandler themChangeEnableRenderZoneButton = null;
        public event ChangeEnableRenderZoneButtonHandler UIChangeEnableRenderZoneButton
        {
            add { themChangeEnableRenderZoneButton = (ChangeEnableRenderZoneButtonHandler)System.Delegate.Combine(themChangeEnableRenderZoneButton, value); }
            remove { themChangeEnableRenderZoneButton = (ChangeEnableRenderZoneButtonHandler)System.Delegate.Remove(themChangeEnableRenderZoneButton, value); }
        }
        protected void raise_UIChangeEnableRenderZoneButton([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            var ev = themChangeEnableRenderZoneButton; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// Forwards isEnabled unchanged to every subscriber.
        /// </summary>
        public new void ChangeEnableRenderZoneButton([MarshalAs(UnmanagedType.U1)] bool isEnabled)
        {
            if (this.themChangeEnableRenderZoneButton != null)
                this.themChangeEnableRenderZoneButton(isEnabled);
        }

        /// <summary>
        /// Enable flag that applies to the footer bar buttons as a group.
        /// </summary>
        public delegate void ChangeEnableFooterBarButtonsHandler([MarshalAs(UnmanagedType.U1)] bool IsEnabled);
        private event ChangeEnableFooterBarButtonsHandler themChangeEnableFooterBarButtons = null;
        public event ChangeEnableFooterBarButtonsHandler UIChangeEnableFooterBarButtons
        {
            add { themChangeEnableFooterBarButtons = (ChangeEnableFooterBarButtonsHandler)System.Delegate.Combine(themChangeEnableFooterBarButtons, value); }
            remove { themChangeEnableFooterBarButtons = (ChangeEnableFooterBarButtonsHandler)System.Delegate.Remove(themChangeEnableFooterBarButtons, value); }
        }
        protected void raise_UIChangeEnableFooterBarButtons([MarshalAs(UnmanagedType.U1)] bool value0)
        {
            var ev = themChangeEnableFooterBarButtons; if (ev != null) {
                ev(value0);
            }
        }
        /// <summary>
        /// One flag for the whole footer bar, passed through as it is.
        /// </summary>
        public new void ChangeEnableFooterBarButtons([MarshalAs(UnmanagedType.U1)] bool isEnabled)
        {
            if (this.themChangeEnableFooterBarButtons != null)
                this.themChangeEnableFooterBarButtons(isEnabled);
        }

        /// <summary>
        /// Parameterless request to close the final window.
        /// </summary>
        public delegate void CloseWindowFinalHandler();
        private event CloseWindowFinalHandler themCloseWindowFinal = null;
        public event CloseWindowFinalHandler UICloseWindowFinal
        {
            add { themCloseWindowFinal = (CloseWindowFinalHandler)System.Delegate.Combine(themCloseWindowFinal, value); }
            remove { themCloseWindowFinal = (CloseWindowFinalHandler)System.Delegate.Remove(themCloseWindowFinal, value); }
        }
        protected void raise_UICloseWindowFinal()
        {
            var ev = themCloseWindowFinal; if (ev != null) {
                ev();
            }
        }
        /// <summary>
        /// Forwards the close request. CameraFinal and the final image channel are not touched.
        /// </summary>
        public new void CloseWindowFinal()
        {
            if (this.themCloseWindowFinal != null)
                this.themCloseWindowFinal();
        }

        /// <summary>
        /// Numbered 0 to 6. eDemo has the value 0 here and in WELicenseAnswer, but the two are
        /// separate types, and converting between them needs an explicit cast.
        /// </summary>
        public enum LicenseStatus : int
        {
            eDemo = 0,
            eDateLimited = 1,
            eTimeLimited = 2,
            eNotFound = 3,
            eExpired = 4,
            eValid = 5,
            eFoundOut = 6,
        }

        /// <summary>
        /// Three preview kinds numbered 0 to 2; View3D is the default value.
        /// </summary>
        public enum PreviewType : int
        {
            View3D = 0,
            View2D = 1,
            Final = 2,
        }

        /// <summary>
        /// Two strings, an application name and a JSON payload, forwarded without parsing.
        /// </summary>
        public delegate void SendCollectorDatasHandler(
            string ApplicationName,
            string JsonData);
        private event SendCollectorDatasHandler themSendCollectorDatas = null;
        /// <summary>
        /// The public event name differs from the private field and handler type names. Subscribe
        /// through UISendToMelravanCollector.
        /// </summary>
        public event SendCollectorDatasHandler UISendToMelravanCollector
        {
            add { themSendCollectorDatas = (SendCollectorDatasHandler)System.Delegate.Combine(themSendCollectorDatas, value); }
            remove { themSendCollectorDatas = (SendCollectorDatasHandler)System.Delegate.Remove(themSendCollectorDatas, value); }
        }
        /// <summary>
        /// Passes both strings through unchanged. Nothing checks that the second one is valid JSON,
        /// and null values are forwarded too.
        /// </summary>
        protected void raise_UISendToMelravanCollector(string value0, string value1)
        {
            var ev = themSendCollectorDatas; if (ev != null) {
                ev(value0, value1);
            }
        }

        #endregion

        #region Functions
        /// <summary>
        /// Each call builds a new manager that starts with the preferences' unit and precision;
        /// each one keeps its own unit afterwards.
        /// </summary>
        public WCUnitManager GetNewUnitManager()
        {
            // GetPreferences is not called first, so the manager is built from whatever the
            // container holds at this moment.
            return new WCUnitManager(mPreferencesContainer);
        }

        /// <summary>
        /// Refreshes the shared container and returns it, not a copy. Edits a caller makes to its
        /// Data stay in the container, and ApplyPreferences later validates them.
        /// </summary>
        public unsafe WCPreferencesContainer GetPreferences()
        {
            // Internal -> Managed
            mPreferencesContainer.ToManaged(null);
            // Callers that hold this reference see later refreshes, because every call returns the
            // same object.
            return mPreferencesContainer;
        }

        /// <summary>
        /// Refresh first, then change one field, then apply. Without the refresh, fields edited
        /// elsewhere since the last read could be applied stale. The m prefix on the parameter is
        /// part of its name only; it is not the field.
        /// </summary>
        public new void SetFocalUnit([MarshalAs(UnmanagedType.U1)] bool mFocalInDegrees)
        {
            //Update preferences
            this.GetPreferences();

            //Send change to c++
            this.mPreferencesContainer.Data.mFocalInDegrees = mFocalInDegrees;
            // Applying also raises the unit-type event, so changing only the focal unit still
            // notifies unit listeners.
            this.ApplyPreferences();
        }

        /// <summary>
        /// After ValidateChange(null), both UI events are raised from the container's current Data:
        /// edit-field units first, then the focal-angle flag. They fire even when neither value
        /// changed.
        /// </summary>
        public unsafe new void ApplyPreferences()
        {
            // Do internal change
            mPreferencesContainer.ValidateChange(null);

            // Apply changes on UI
            {
                // Read after ValidateChange, so subscribers get the value as it stands after that
                // call.
                WEUnit Unit = mPreferencesContainer.Data.mEditFieldUnits;
                if (this.themUpdateUnitType != null)
                    this.themUpdateUnitType(Unit);
            }
            {
                // Boolean is System.Boolean, the same type as bool. The block scope keeps this
                // local apart from Unit above.
                Boolean FocalInDegrees = mPreferencesContainer.Data.mFocalInDegrees;
                if (this.themUpdateUnitAngleType != null)
                    this.themUpdateUnitAngleType(FocalInDegrees);
            }
        }

        /// <summary>
        /// Returns whatever the helper builds on each call. Nothing is cached, and this class never
        /// writes the path.
        /// </summary>
        public new string GetPostcardPath()
        {
            return WCTools.Helpers.GetPostcardFolder();
        }

        /// <summary>
        /// The return value is marshalled as a one-byte bool. The application pointer comes from
        /// Wrap.SP() and is reinterpreted as the base application type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe new bool CanStartupApplication()
        {
            // No null test on the pointer here, unlike InitializeHandleTest, so the check is
            // whatever SlCanStart does with it.
            return Wrap.SlCanStart((XCBaseApplication4*)Wrap.SP().ToPointer());
        }

        /// <summary>
        /// Fetches the current application pointer and, only when it is non-null, passes it the
        /// window handle. With a null pointer the call does nothing and reports nothing.
        /// </summary>
        public unsafe new void InitializeHandleTest(System.IntPtr windowHandler)
        {
            WCApplication4* NewApplication = (WCApplication4*)Wrap.SP().ToPointer();
            if (NewApplication != null)
            {
                // IntPtr.ToPointer reinterprets the handle's bits as an HWND__ pointer. No check
                // that the window exists happens before the call.
                Wrap.SlInitializeHandle(NewApplication, (HWND__*)windowHandler.ToPointer());
            }
        }

        /// <summary>
        /// Always returns the instance created at type initialization. It is never null and never a
        /// different object.
        /// </summary>
        public static Engine Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Sets nothing, so every manager, camera and container field stays null and every event
        /// has no subscribers until they are assigned from outside.
        /// </summary>
        public Engine()
        {
        }

        #endregion
    }
}
