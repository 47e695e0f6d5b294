/*
 * Carries settings from native structs to managed listeners. SubInspector holds one container
 * object per settings panel, and each Update...Param method takes a pointer to a native struct for
 * one panel. When that panel's container has mIsOpen set to true, the method calls ToManaged on
 * the container with the pointer and then raises a matching UIUpdate... event, passing that same
 * container. When the flag is false the call does nothing: no conversion and no notification.
 * Containers start null and must be assigned through their properties before updates arrive,
 * because each update method reads mIsOpen on its field first.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
    public partial class SubInspector
    {
        /// <summary>
        /// Three outcomes for closing a dialog. No explicit values are given, so eCancel is 0, eOK
        /// is 1 and eApplyToAll is 2. Inserting or reordering members shifts those numbers for any
        /// code that stores or compares them as integers.
        /// </summary>
        public enum WEDialogClosingAction
        {
            eCancel,
            eOK,
            eApplyToAll
        }

        #region SubInspectorType
        /// <summary>
        /// Names the panel that UpdateOpening reports. Members take implicit values from 0
        /// (ModelInfo) to 26 (GrassFallOffPicking), so adding a member anywhere but the end
        /// renumbers the ones after it. There are 27 members but 23 container fields, so a member
        /// is not a position among the fields, and this file holds no table linking the two.
        /// </summary>
        public enum SubInspectorType
        {
            ModelInfo,
            KeyServer,
            Debug,
            RenderParam,
            FilterParam,
            ToneSetting,
            Ground,
            Foreground,
            Background,
            Fog,
            Cloud,
            Location,
            HeliodonAnim,
            ReaffectMaterial,
            CreateObject,
            CreateShader,
            AnimationParameter,
            Dimension,
            LightCoordinates,
            Coordinate,
            Laser,
            Gradient,
            InsertionBackground,
            InsertionFacades,
            Insertion2D,
            InsertionRefine,
            GrassFallOffPicking
        }
        #endregion



        #region Private Attributes

        /// <summary>
        /// One reference per settings container, none created in this class. Each Update...Param
        /// method below reads mIsOpen from one of these fields before anything else, so a field
        /// that is still null when its update arrives throws NullReferenceException.
        /// </summary>
        private WCObjectBaseContainer objectBaseContainer;
        private WCAnimationParameterContainer animationParameterContainer;
        private WCBackForegroundContainer backForegroundContainer;
        private WCCreateObjectContainer createObjectContainer;
        private WCCreateShaderContainer createShaderContainer;
        private WCFilterContainer filterContainer;
        private WCFogContainer fogContainer;
        private WCGroundContainer groundContainer;
        private WCHeliodonAnimationContainer heliodonAnimationContainer;
        private WCCloudContainer cloudContainer;
        private WCReaffectMaterialContainer reaffectMaterialContainer;
        private WCRenderParamContainer renderParamContainer;
        private WCModelInfoDialogContainer modelInfoDialogContainer;
        private WCLocationContainer locationContainer;
        private WCTestContainer testContainer;
        private WCTMDimensionContainer tmDimensionContainer;
        /// <summary>
        /// Not listed in the constructor's null assignments, but as a reference field with no
        /// initializer it still starts null. The same rule holds: assign it before
        /// UpdateToneSettingDialogParam is called.
        /// </summary>
        private WCToneSettingsContainer toneSettingContainer;
        private WCKeyServerContainer keyServerContainer;
        private WCLightCoordinatesContainer lightCoordinatesContainer;
        private WCViewCoordinateContainer viewCoordinateContainer;
        private WCLaserContainer laserContainer;
        private WCInsertionContainer insertionContainer;
        private WCGrassFallOffPickingContainer grassFallOffPickingContainer;
        #endregion

        #region Container

        /// <summary>
        /// Read-write pass-through with no null check, validation or notification. Reading it
        /// before anything is assigned returns null.
        /// </summary>
        public WCObjectBaseContainer ObjectBaseContainer
        {
            get { return objectBaseContainer; }
            set { objectBaseContainer = value; }
        }

        /// <summary>
        /// Assigning a container here is the only way shown for UpdateAnimationParameterParam to
        /// reach it. The setter leaves mIsOpen alone, so a newly assigned container gets updates
        /// only while its own flag is true.
        /// </summary>
        public WCAnimationParameterContainer AnimationParameterContainer
        {
            get { return animationParameterContainer; }
            set { animationParameterContainer = value; }
        }
        public WCBackForegroundContainer BackForegroundContainer
        {
            get { return backForegroundContainer; }
            set { backForegroundContainer = value; }
        }
        public WCCreateObjectContainer CreateObjectContainer
        {
            get { return createObjectContainer; }
            set { createObjectContainer = value; }
        }
        public WCCreateShaderContainer CreateShaderContainer
        {
            get { return createShaderContainer; }
            set { createShaderContainer = value; }
        }
        public WCFilterContainer FilterContainer
        {
            get { return filterContainer; }
            set { filterContainer = value; }
        }
        public WCFogContainer FogContainer
        {
            get { return fogContainer; }
            set { fogContainer = value; }
        }
        public WCGroundContainer GroundContainer
        {
            get { return groundContainer; }
            set { groundContainer = value; }
        }
        public WCHeliodonAnimationContainer HeliodonAnimationContainer
        {
            get { return heliodonAnimationContainer; }
            set { heliodonAnimationContainer = value; }
        }
        public WCCloudContainer CloudContainer
        {
            get { return cloudContainer; }
            set { cloudContainer = value; }
        }
        public WCReaffectMaterialContainer ReaffectMaterialContainer
        {
            get { return reaffectMaterialContainer; }
            set { reaffectMaterialContainer = value; }
        }
        public WCRenderParamContainer RenderParamContainer
        {
            get { return renderParamContainer; }
            set { renderParamContainer = value; }
        }
        public WCModelInfoDialogContainer ModelInfoDialogContainer
        {
            get { return modelInfoDialogContainer; }
            set { modelInfoDialogContainer = value; }
        }
        public WCLocationContainer LocationContainer
        {
            get { return locationContainer; }
            set { locationContainer = value; }
        }
        /// <summary>
        /// Backs the Debug path: UpdateDebugParam and UIUpdateDebugParam use this container even
        /// though their names say Debug and the type says Test.
        /// </summary>
        public WCTestContainer TestContainer
        {
            get { return testContainer; }
            set { testContainer = value; }
        }
        /// <summary>
        /// Holds the container that UpdateDimensionDialogParam fills from XCTextureMappingData. The
        /// field, property, method and data type use different names, so trace it by type.
        /// </summary>
        public WCTMDimensionContainer TMDimensionContainer
        {
            get { return tmDimensionContainer; }
            set { tmDimensionContainer = value; }
        }
        /// <summary>
        /// The property says ToneSetting and the type says ToneSettings. Both refer to the one
        /// field read by UpdateToneSettingDialogParam.
        /// </summary>
        public WCToneSettingsContainer ToneSettingContainer
        {
            get { return toneSettingContainer; }
            set { toneSettingContainer = value; }
        }
        public WCKeyServerContainer KeyServerContainer
        {
            get { return keyServerContainer; }
            set { keyServerContainer = value; }
        }
        public WCLightCoordinatesContainer LightCoordinatesContainer
        {
            get { return lightCoordinatesContainer; }
            set { lightCoordinatesContainer = value; }
        }
        /// <summary>
        /// Container for UpdateViewCoordinateParam, whose data type is XCViewCoordinatesDialogData.
        /// Here the property names a view coordinate, while the enum member is simply Coordinate.
        /// </summary>
        public WCViewCoordinateContainer ViewCoordinateContainer
        {
            get { return viewCoordinateContainer; }
            set { viewCoordinateContainer = value; }
        }
        public WCLaserContainer LaserContainer
        {
            get { return laserContainer; }
            set { laserContainer = value; }
        }
        public WCInsertionContainer InsertionContainer
        {
            get { return insertionContainer; }
            set { insertionContainer = value; }
        }
        public WCGrassFallOffPickingContainer GrassFallOffPickingContainer
        {
            get { return grassFallOffPickingContainer; }
            set { grassFallOffPickingContainer = value; }
        }
        #endregion
        #region Event

        #region UpdateOpening
        /// <summary>
        /// Listener signature for opening notices. The argument is only the panel kind, never a
        /// container or any settings data.
        /// </summary>
        public delegate void UpdateOpeningHandler(SubInspectorType SubInspectorType);
        /// <summary>
        /// Raised by both UpdateOpening and raise_UIUpdateOpening with their argument unchanged. It
        /// stays null while nothing is subscribed, and both raisers then do nothing.
        /// </summary>
        public event UpdateOpeningHandler UIUpdateOpening;
        /// <summary>
        /// Protected twin of UpdateOpening with identical behaviour. It lets derived classes, or
        /// other parts of this partial class, fire the event without the public method.
        /// </summary>
        protected void raise_UIUpdateOpening(SubInspectorType value0)
        {
            // The event is read into a local once so the null check and the call see the same
            // delegate. That way, a handler removed on another thread in between cannot turn the
            // call into a null invocation. Every raise and update method in this class uses this
            // pattern.
            UpdateOpeningHandler eventHandler = this.UIUpdateOpening;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }
        /// <summary>
        /// Public way to announce that a panel is opening. It only notifies listeners. Nothing in
        /// this class writes any container's mIsOpen, so calling this does not by itself let that
        /// panel's updates through.
        /// </summary>
        public void UpdateOpening(SubInspectorType SubInspectorType)
        {
            UpdateOpeningHandler eventHandler = this.UIUpdateOpening;
            if (eventHandler != null)
            {
                eventHandler(SubInspectorType);
            }
        }
        #endregion

        #region UpdateClosed
        /// <summary>
        /// Takes no arguments, so a listener cannot tell from this notice alone which panel closed.
        /// </summary>
        public delegate void UpdateClosedHandler();
        public event UpdateClosedHandler UIUpdateClosed;
        /// <summary>
        /// Protected twin of UpdateClosed. It fires the event with the same local-copy null check.
        /// </summary>
        protected void raise_UIUpdateClosed()
        {
            UpdateClosedHandler eventHandler = this.UIUpdateClosed;
            if (eventHandler != null)
            {
                eventHandler();
            }
        }
        /// <summary>
        /// Public counterpart of raise_UIUpdateClosed. Like UpdateOpening, it changes no container
        /// or flag here, so any reaction to a close happens in the handlers.
        /// </summary>
        public void UpdateClosed()
        {
            UpdateClosedHandler eventHandler = this.UIUpdateClosed;
            if (eventHandler != null)
            {
                eventHandler();
            }
        }
        #endregion

        #region UpdateAnimationParameterParam
        /// <summary>
        /// Listeners receive the container after conversion, not the raw native struct, so they
        /// never handle the pointer.
        /// </summary>
        public delegate void UpdateAnimationParameterParamHandler(WCAnimationParameterContainer Container);
        public event UpdateAnimationParameterParamHandler UIUpdateAnimationParameterParam;
        /// <summary>
        /// Fires the event with whatever container it is given and skips both the mIsOpen check and
        /// ToManaged. Each raise_ method below has this same shape for its own event.
        /// </summary>
        protected void raise_UIUpdateAnimationParameterParam(WCAnimationParameterContainer value0)
        {
            UpdateAnimationParameterParamHandler eventHandler = this.UIUpdateAnimationParameterParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }
        /// <summary>
        /// Example trace: with animationParameterContainer open, the pointer goes to ToManaged and
        /// then every subscriber gets that same container. With it closed, the method returns
        /// without reading anything from Data. Every pointer-taking update method below follows
        /// this trace with its own types.
        /// </summary>
        unsafe public void UpdateAnimationParameterParam(XCAnimationParametersData* Data)
        {
            // The open flag is checked first, so a closed panel neither converts data nor notifies
            // anyone. This line reads the field, so the container must already be assigned. The
            // pointer itself is not checked for null here.
            if (animationParameterContainer.mIsOpen == true)
            {
                // Conversion must run before the event is raised, or handlers would read values
                // left from the previous update. The pointer is only passed on for this call, and
                // this method keeps no copy of it.
                animationParameterContainer.ToManaged(Data);

                // Subscribers get the field's own instance, not a copy. A handler that keeps it
                // therefore holds the object that later ToManaged calls run on.
                UpdateAnimationParameterParamHandler eventHandler = this.UIUpdateAnimationParameterParam;
                if (eventHandler != null)
                {
                    // If one subscriber throws, the rest of the invocation list is skipped and the
                    // exception leaves this method. ToManaged has already run by then, so the
                    // container holds the new data anyway.
                    eventHandler(animationParameterContainer);
                }
            }
        }
        #endregion

        #region UpdateCreateObjectParam
        public delegate void UpdateCreateObjectParamHandler(WCCreateObjectContainer Container);
        public event UpdateCreateObjectParamHandler UIUpdateCreateObjectParam;
        /// <summary>
        /// Fires with any given container and skips the open check, so the OkState and CancelState
        /// assignments in UpdateCreateObjectParam do not happen on this path.
        /// </summary>
        protected void raise_UIUpdateCreateObjectParam(WCCreateObjectContainer value0)
        {
            UpdateCreateObjectParamHandler eventHandler = this.UIUpdateCreateObjectParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Takes two flags instead of a native struct. MarshalAs U1 tells the interop marshaller to
        /// treat each Boolean as a single byte when the method is called across the native
        /// boundary, rather than the default four-byte form.
        /// </summary>
        unsafe public void UpdateCreateObjectParam([MarshalAs(UnmanagedType.U1)] Boolean OkState, [MarshalAs(UnmanagedType.U1)] Boolean CancelState)
        {
            // When the panel is closed, both flags are dropped and the container keeps its
            // previous OkState and CancelState.
            if (createObjectContainer.mIsOpen == true)
            {
                // The flags are stored before ToManaged and before the event, so they are already
                // in place when the conversion runs and when handlers read the container.
                createObjectContainer.OkState = OkState;
                createObjectContainer.CancelState = CancelState;
                // The argument is null rather than a data pointer. ToManaged on this holder is called
                // without engine data, here and in UpdateReaffectMaterialParam.
                createObjectContainer.ToManaged(null);

                UpdateCreateObjectParamHandler eventHandler = this.UIUpdateCreateObjectParam;
                if (eventHandler != null)
                {
                    eventHandler(createObjectContainer);
                }
            }

            
        }
        #endregion

        #region UpdateCreateShaderParam
        public delegate void UpdateCreateShaderParamHandler(WCCreateShaderContainer Container);
        public event UpdateCreateShaderParamHandler UIUpdateCreateShaderParam;
        protected void raise_UIUpdateCreateShaderParam(WCCreateShaderContainer value0)
        {
            UpdateCreateShaderParamHandler eventHandler = this.UIUpdateCreateShaderParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Same check, convert and notify sequence as the animation path, here with
        /// XCCreateShaderDialogData and createShaderContainer.
        /// </summary>
        unsafe public void UpdateCreateShaderParam(XCCreateShaderDialogData* Data)
        {
            if (createShaderContainer.mIsOpen == true)
            {
                createShaderContainer.ToManaged(Data);

                UpdateCreateShaderParamHandler eventHandler = this.UIUpdateCreateShaderParam;
                if (eventHandler != null)
                {
                    eventHandler(createShaderContainer);
                }
            }
        }
        #endregion

        #region UpdateBackForegroundParam
        public delegate void UpdateBackForegroundParamHandler(WCBackForegroundContainer Container);
        public event UpdateBackForegroundParamHandler UIUpdateBackForegroundParam;
        protected void raise_UIUpdateBackForegroundParam(WCBackForegroundContainer value0)
        {
            UpdateBackForegroundParamHandler eventHandler = this.UIUpdateBackForegroundParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// One method, container and event serve the back/foreground data, even though
        /// SubInspectorType lists Foreground and Background as separate members.
        /// </summary>
        unsafe public void UpdateBackForegroundParam(XCBackForegroundData* Data)
        {
            if (backForegroundContainer.mIsOpen == true)
            {
                backForegroundContainer.ToManaged(Data);

                UpdateBackForegroundParamHandler eventHandler = this.UIUpdateBackForegroundParam;
                if (eventHandler != null)
                {
                    eventHandler(backForegroundContainer);
                }
            }
        }
        #endregion

        #region UpdateFilterParam
        public delegate void UpdateFilterParamHandler(WCFilterContainer Container);
        public event UpdateFilterParamHandler UIUpdateFilterParam;
        protected void raise_UIUpdateFilterParam(WCFilterContainer value0)
        {
            UpdateFilterParamHandler eventHandler = this.UIUpdateFilterParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Filter settings arrive as XCFilterData. Subscribers to UIUpdateFilterParam hear nothing
        /// while filterContainer is closed, even if the native side keeps calling.
        /// </summary>
        unsafe public void UpdateFilterParam(XCFilterData* Data)
        {
            if (filterContainer.mIsOpen == true)
            {
                filterContainer.ToManaged(Data);

                UpdateFilterParamHandler eventHandler = this.UIUpdateFilterParam;
                if (eventHandler != null)
                {
                    eventHandler(filterContainer);
                }
            }
        }
        #endregion

        #region UpdateFogParam
        public delegate void UpdateFogParamHandler(WCFogContainer Container);
        public event UpdateFogParamHandler UIUpdateFogParam;
        protected void raise_UIUpdateFogParam(WCFogContainer value0)
        {
            UpdateFogParamHandler eventHandler = this.UIUpdateFogParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Fog updates follow the same steps. The container's old values stay in place whenever
        /// mIsOpen is false.
        /// </summary>
        unsafe public void UpdateFogParam(XCFogData* Data)
        {
            if (fogContainer.mIsOpen == true)
            {
                fogContainer.ToManaged(Data);

                UpdateFogParamHandler eventHandler = this.UIUpdateFogParam;
                if (eventHandler != null)
                {
                    eventHandler(fogContainer);
                }
            }
        }
        #endregion

        #region UpdateGroundParam
        public delegate void UpdateGroundParamHandler(WCGroundContainer Container);
        public event UpdateGroundParamHandler UIUpdateGroundParam;
        protected void raise_UIUpdateGroundParam(WCGroundContainer value0)
        {
            UpdateGroundParamHandler eventHandler = this.UIUpdateGroundParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Ground settings arrive as XCGroundData and are announced through UIUpdateGroundParam
        /// after conversion.
        /// </summary>
        unsafe public void UpdateGroundParam(XCGroundData* Data)
        {
            if (groundContainer.mIsOpen == true)
            {
                groundContainer.ToManaged(Data);

                UpdateGroundParamHandler eventHandler = this.UIUpdateGroundParam;
                if (eventHandler != null)
                {
                    eventHandler(groundContainer);
                }
            }
        }
        #endregion

        #region UpdateHeliodonAnimationParam
        public delegate void UpdateHeliodonAnimationParamHandler(WCHeliodonAnimationContainer Container);
        public event UpdateHeliodonAnimationParamHandler UIUpdateHeliodonAnimationParam;
        protected void raise_UIUpdateHeliodonAnimationParam(WCHeliodonAnimationContainer value0)
        {
            UpdateHeliodonAnimationParamHandler eventHandler = this.UIUpdateHeliodonAnimationParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Heliodon animation data goes through its own container and event, separate from the
        /// AnimationParameter path above.
        /// </summary>
        unsafe public void UpdateHeliodonAnimationParam(XCHeliodonAnimationData* Data)
        {
            if (heliodonAnimationContainer.mIsOpen == true)
            {
                heliodonAnimationContainer.ToManaged(Data);

                UpdateHeliodonAnimationParamHandler eventHandler = this.UIUpdateHeliodonAnimationParam;
                if (eventHandler != null)
                {
                    eventHandler(heliodonAnimationContainer);
                }
            }
        }
        #endregion

        #region UpdateCloudParam
        public delegate void UpdateCloudParamHandler(WCCloudContainer Container);
        public event UpdateCloudParamHandler UIUpdateCloudParam;
        protected void raise_UIUpdateCloudParam(WCCloudContainer value0)
        {
            UpdateCloudParamHandler eventHandler = this.UIUpdateCloudParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Cloud updates use the same sequence. Conversion finishes before the event is read, as in
        /// the methods above.
        /// </summary>
        unsafe public void UpdateCloudParam(XCCloudData* Data)
        {
            if (cloudContainer.mIsOpen == true)
            {
                cloudContainer.ToManaged(Data);
                UpdateCloudParamHandler eventHandler = this.UIUpdateCloudParam;
                if (eventHandler != null)
                {
                    eventHandler(cloudContainer);
                }
            }
        }
        #endregion

        #region UpdateModelInfoDialogParam
        public delegate void UpdateModelInfoDialogParamHandler(WCModelInfoDialogContainer Container);
        public event UpdateModelInfoDialogParamHandler UIUpdateModelInfoDialogParam;
        protected void raise_UIUpdateModelInfoDialogParam(WCModelInfoDialogContainer value0)
        {
            UpdateModelInfoDialogParamHandler eventHandler = this.UIUpdateModelInfoDialogParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Model information reaches listeners through modelInfoDialogContainer, the container for
        /// the ModelInfo panel kind.
        /// </summary>
        unsafe public void UpdateModelInfoDialogParam(XCModelInfoDialogData* Data)
        {
            if (modelInfoDialogContainer.mIsOpen == true)
            {
                modelInfoDialogContainer.ToManaged(Data);
                UpdateModelInfoDialogParamHandler eventHandler = this.UIUpdateModelInfoDialogParam;
                if (eventHandler != null)
                {
                    eventHandler(modelInfoDialogContainer);
                }
            }
        }
        #endregion

        #region UpdateLocationParam
        public delegate void UpdateLocationParamHandler(WCLocationContainer Container);
        public event UpdateLocationParamHandler UIUpdateLocationParam;
        protected void raise_UIUpdateLocationParam(WCLocationContainer value0)
        {
            UpdateLocationParamHandler eventHandler = this.UIUpdateLocationParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Location data takes the same open-check path, through locationContainer and
        /// UIUpdateLocationParam.
        /// </summary>
        unsafe public void UpdateLocationParam(XCLocationData* Data)
        {
            if (locationContainer.mIsOpen == true)
            {
                locationContainer.ToManaged(Data);
                UpdateLocationParamHandler eventHandler = this.UIUpdateLocationParam;
                if (eventHandler != null)
                {
                    eventHandler(locationContainer);
                }
            }
        }
        #endregion

        #region UpdateReaffectMaterialParam
        public delegate void UpdateReaffectMaterialParamHandler(WCReaffectMaterialContainer Container);
        public event UpdateReaffectMaterialParamHandler UIUpdateReaffectMaterialParam;
        protected void raise_UIUpdateReaffectMaterialParam(WCReaffectMaterialContainer value0)
        {
            UpdateReaffectMaterialParamHandler eventHandler = this.UIUpdateReaffectMaterialParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Has no parameters, so a caller only signals that a refresh is due. Any values ToManaged
        /// produces cannot come from an argument of this method.
        /// </summary>
        unsafe public void UpdateReaffectMaterialParam()
        {
            if (reaffectMaterialContainer.mIsOpen == true)
            {
                reaffectMaterialContainer.ToManaged(null);
                UpdateReaffectMaterialParamHandler eventHandler = this.UIUpdateReaffectMaterialParam;
                if (eventHandler != null)
                {
                    eventHandler(reaffectMaterialContainer);
                }
            }
        }
        #endregion   

        #region UpdateRenderParam
        public delegate void UpdateRenderParamHandler(WCRenderParamContainer Container);
        public event UpdateRenderParamHandler UIUpdateRenderParam;
        protected void raise_UIUpdateRenderParam(WCRenderParamContainer value0)
        {
            UpdateRenderParamHandler eventHandler = this.UIUpdateRenderParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Takes XCRenderParameter, the one native type in this class whose name does not end in
        /// Data. It pairs with renderParamContainer and UIUpdateRenderParam.
        /// </summary>
        unsafe public void UpdateRenderParam(XCRenderParameter* Data)
        {
            if (renderParamContainer.mIsOpen == true)
            {
                renderParamContainer.ToManaged(Data);
                UpdateRenderParamHandler eventHandler = this.UIUpdateRenderParam;
                if (eventHandler != null)
                {
                    eventHandler(renderParamContainer);
                }
            }
        }
        #endregion

        #region UpdateDebugParam
        public delegate void UpdateDebugParamHandler(WCTestContainer Container);
        public event UpdateDebugParamHandler UIUpdateDebugParam;
        protected void raise_UIUpdateDebugParam(WCTestContainer value0)
        {
            UpdateDebugParamHandler eventHandler = this.UIUpdateDebugParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// The Debug path runs through testContainer and XCTestData. When renaming either side,
        /// follow the types rather than the names.
        /// </summary>
        unsafe public void UpdateDebugParam(XCTestData* Data)
        {
            if (testContainer.mIsOpen == true)
            {
                testContainer.ToManaged(Data);
                UpdateDebugParamHandler eventHandler = this.UIUpdateDebugParam;
                if (eventHandler != null)
                {
                    eventHandler(testContainer);
                }
            }
        }
        #endregion

        #region UpdateDimensionDialogParam
        public delegate void UpdateDimensionDialogParamHandler(WCTMDimensionContainer Container);
        public event UpdateDimensionDialogParamHandler UIUpdateDimensionDialogParam;
        protected void raise_UIUpdateDimensionDialogParam(WCTMDimensionContainer value0)
        {
            UpdateDimensionDialogParamHandler eventHandler = this.UIUpdateDimensionDialogParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Dimension updates carry XCTextureMappingData into tmDimensionContainer and announce it
        /// through UIUpdateDimensionDialogParam.
        /// </summary>
        unsafe public void UpdateDimensionDialogParam(XCTextureMappingData* Data)
        {
            if (tmDimensionContainer.mIsOpen == true)
            {
                tmDimensionContainer.ToManaged(Data);

                UpdateDimensionDialogParamHandler eventHandler = this.UIUpdateDimensionDialogParam;
                if (eventHandler != null)
                {
                    eventHandler(tmDimensionContainer);
                }
            }
        }
        #endregion

        #region UpdateToneSettingDialogParam
        public delegate void UpdateToneSettingDialogParamHandler(WCToneSettingsContainer Container);
        public event UpdateToneSettingDialogParamHandler UIUpdateToneSettingDialogParam;
        protected void raise_UIUpdateToneSettingDialogParam(WCToneSettingsContainer value0)
        {
            UpdateToneSettingDialogParamHandler eventHandler = this.UIUpdateToneSettingDialogParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Reads toneSettingContainer, which the constructor does not list. It is still null until
        /// assigned, so the same precondition applies.
        /// </summary>
        unsafe public void UpdateToneSettingDialogParam(XCToneSettingsData* Data)
        {
            if (toneSettingContainer.mIsOpen == true)
            {
                toneSettingContainer.ToManaged(Data);
                UpdateToneSettingDialogParamHandler eventHandler = this.UIUpdateToneSettingDialogParam;
                if (eventHandler != null)
                {
                    eventHandler(toneSettingContainer);
                }
            }
        }
        #endregion

        #region UpdateKeyServerParam
        public delegate void UpdateKeyServerParamHandler(WCKeyServerContainer Container);
        public event UpdateKeyServerParamHandler UIUpdateKeyServerParam;
        protected void raise_UIUpdateKeyServerParam(WCKeyServerContainer value0)
        {
            UpdateKeyServerParamHandler eventHandler = this.UIUpdateKeyServerParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Key server data takes the standard path. Nothing reaches subscribers while
        /// keyServerContainer is closed.
        /// </summary>
        unsafe public void UpdateKeyServerParam(XCKeyServerData* Data)
        {
            if (keyServerContainer.mIsOpen == true)
            {
                keyServerContainer.ToManaged(Data);
                UpdateKeyServerParamHandler eventHandler = this.UIUpdateKeyServerParam;
                if (eventHandler != null)
                {
                    eventHandler(keyServerContainer);
                }
            }
        }
        #endregion

        #region UpdateLightCoordinatesParam
        public delegate void UpdateLightCoordinatesParamHandler(WCLightCoordinatesContainer Container);
        public event UpdateLightCoordinatesParamHandler UIUpdateLightCoordinatesParam;
        protected void raise_UIUpdateLightCoordinatesParam(WCLightCoordinatesContainer value0)
        {
            UpdateLightCoordinatesParamHandler eventHandler = this.UIUpdateLightCoordinatesParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Light coordinate data comes as XCLightCoordinatesDialogData and is kept apart from the
        /// view coordinate path below.
        /// </summary>
        unsafe public void UpdateLightCoordinatesParam(XCLightCoordinatesDialogData* Data)
        {
            if (lightCoordinatesContainer.mIsOpen == true)
            {
                lightCoordinatesContainer.ToManaged(Data);
                UpdateLightCoordinatesParamHandler eventHandler = this.UIUpdateLightCoordinatesParam;
                if (eventHandler != null)
                {
                    eventHandler(lightCoordinatesContainer);
                }
            }
        }
        #endregion

        #region UpdateViewCoordinateParam
        public delegate void UpdateViewCoordinateParamHandler(WCViewCoordinateContainer Container);
        public event UpdateViewCoordinateParamHandler UIUpdateViewCoordinateParam;
        protected void raise_UIUpdateViewCoordinateParam(WCViewCoordinateContainer value0)
        {
            UpdateViewCoordinateParamHandler eventHandler = this.UIUpdateViewCoordinateParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// View coordinates use their own container and event, separate from the light coordinates
        /// above, though both follow the same steps.
        /// </summary>
        unsafe public void UpdateViewCoordinateParam(XCViewCoordinatesDialogData* Data)
        {
            if (viewCoordinateContainer.mIsOpen == true)
            {
                viewCoordinateContainer.ToManaged(Data);
                UpdateViewCoordinateParamHandler eventHandler = this.UIUpdateViewCoordinateParam;
                if (eventHandler != null)
                {
                    eventHandler(viewCoordinateContainer);
                }
            }
        }
        #endregion

        #region UpdateLaserParam
        public delegate void UpdateLaserParamHandler(WCLaserContainer Container);
        public event UpdateLaserParamHandler UIUpdateLaserParam;
        protected void raise_UIUpdateLaserParam(WCLaserContainer value0)
        {
            UpdateLaserParamHandler eventHandler = this.UIUpdateLaserParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Laser settings follow the same check, convert and notify order through laserContainer.
        /// </summary>
        unsafe public void UpdateLaserParam(XCLaserData* Data)
        {
            if (laserContainer.mIsOpen == true)
            {
                laserContainer.ToManaged(Data);
                UpdateLaserParamHandler eventHandler = this.UIUpdateLaserParam;
                if (eventHandler != null)
                {
                    eventHandler(laserContainer);
                }
            }
        }
        #endregion

        #region UpdateInsertionParam
        public delegate void UpdateInsertionParamHandler(WCInsertionContainer Container);
        public event UpdateInsertionParamHandler UIUpdateInsertionParam;
        protected void raise_UIUpdateInsertionParam(WCInsertionContainer value0)
        {
            UpdateInsertionParamHandler eventHandler = this.UIUpdateInsertionParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// One container and one event serve every insertion update, though SubInspectorType has
        /// four Insertion members. This method takes no panel kind.
        /// </summary>
        unsafe public void UpdateInsertionParam(XCInsertionData* Data)
        {
            if (insertionContainer.mIsOpen == true)
            {
                insertionContainer.ToManaged(Data);
                UpdateInsertionParamHandler eventHandler = this.UIUpdateInsertionParam;
                if (eventHandler != null)
                {
                    eventHandler(insertionContainer);
                }
            }
        }
        #endregion

        #region UpdateGrassFallOffPickingParam
        public delegate void UpdateGrassFallOffPickingParamHandler(WCGrassFallOffPickingContainer Container);
        public event UpdateGrassFallOffPickingParamHandler UIUpdateGrassFallOffPickingParam;
        protected void raise_UIUpdateGrassFallOffPickingParam(WCGrassFallOffPickingContainer value0)
        {
            UpdateGrassFallOffPickingParamHandler eventHandler = this.UIUpdateGrassFallOffPickingParam;
            if (eventHandler != null)
            {
                eventHandler(value0);
            }
        }

        /// <summary>
        /// Last of the update paths. Grass fall-off picking data reaches listeners only while
        /// grassFallOffPickingContainer is open.
        /// </summary>
        unsafe public void UpdateGrassFallOffPickingParam(XCGrassFallOffPickingData* Data)
        {
            if (grassFallOffPickingContainer.mIsOpen == true)
            {
                grassFallOffPickingContainer.ToManaged(Data);
                UpdateGrassFallOffPickingParamHandler eventHandler = this.UIUpdateGrassFallOffPickingParam;
                if (eventHandler != null)
                {
                    eventHandler(grassFallOffPickingContainer);
                }
            }
        }
        #endregion


        #endregion



        #region Constructor

        /// <summary>
        /// Leaves every container unset, so none exists until an owner assigns it, and any update
        /// method called before then throws. objectBaseContainer and toneSettingContainer are not
        /// listed but start null anyway, so all 23 fields are null after construction. No events
        /// are subscribed here.
        /// </summary>
        public SubInspector()
        {
            // These assignments repeat the default value for reference fields, so removing or
            // reordering them changes nothing.
            animationParameterContainer = null;
            backForegroundContainer = null;
            createObjectContainer = null;
            createShaderContainer = null;
            filterContainer = null;
            fogContainer = null;
            groundContainer = null;
            heliodonAnimationContainer = null;
            cloudContainer = null;
            modelInfoDialogContainer = null;
            locationContainer = null;
            reaffectMaterialContainer = null;
            renderParamContainer = null;
            testContainer = null;
            tmDimensionContainer = null;
            keyServerContainer = null;
            lightCoordinatesContainer = null;
            viewCoordinateContainer = null;
            laserContainer = null;
            insertionContainer = null;
            grassFallOffPickingContainer = null;
        }

        #endregion
    }
}
