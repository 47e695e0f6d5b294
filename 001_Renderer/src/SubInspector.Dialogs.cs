namespace Renderer
{
    public partial class SubInspector
    {
        /// <summary>
        /// Opens the panel of the given type. Its holder takes the engine's updates from now on
        /// (mIsOpen is set before the native dialog opens, so the updates sent while it opens are
        /// relayed); the engine then announces the opening (UpdateOpening) and sends the panel's
        /// data (its Update...Param).
        /// </summary>
        public unsafe void ShowSubInspector(SubInspectorType SubInspectorType)
        {
            XCDialog* Dialog = SetOpen(SubInspectorType, true);
            if (Dialog != null)
            {
                Dialog->Open((int)SubInspectorType);
            }
        }

        /// <summary>
        /// Closes the panel of the given type. mIsOpen is cleared first, so no update reaches the
        /// interface while the native dialog closes with Action; the engine then announces the
        /// closing (UpdateClosed).
        /// </summary>
        public unsafe void Close(SubInspectorType SubInspectorType, WEDialogClosingAction Action)
        {
            XCDialog* Dialog = SetOpen(SubInspectorType, false);
            if (Dialog != null)
            {
                Dialog->Close((int)Action);
            }
        }

        /// <summary>
        /// Sets mIsOpen of the holder that serves the panel type and returns its native dialog; the
        /// background, foreground and gradient panels share one holder, as the insertion steps do.
        /// </summary>
        private unsafe XCDialog* SetOpen(SubInspectorType SubInspectorType, bool IsOpen)
        {
            switch (SubInspectorType)
            {
                case SubInspectorType.ModelInfo:
                    modelInfoDialogContainer.mIsOpen = IsOpen;
                    return (XCDialog*)modelInfoDialogContainer.Inspector;
                case SubInspectorType.KeyServer:
                    keyServerContainer.mIsOpen = IsOpen;
                    return (XCDialog*)keyServerContainer.Inspector;
                case SubInspectorType.Debug:
                    testContainer.mIsOpen = IsOpen;
                    return (XCDialog*)testContainer.Inspector;
                case SubInspectorType.RenderParam:
                    renderParamContainer.mIsOpen = IsOpen;
                    return (XCDialog*)renderParamContainer.Inspector;
                case SubInspectorType.FilterParam:
                    filterContainer.mIsOpen = IsOpen;
                    return (XCDialog*)filterContainer.Inspector;
                case SubInspectorType.ToneSetting:
                    toneSettingContainer.mIsOpen = IsOpen;
                    return (XCDialog*)toneSettingContainer.Inspector;
                case SubInspectorType.Ground:
                    groundContainer.mIsOpen = IsOpen;
                    return (XCDialog*)groundContainer.Inspector;
                case SubInspectorType.Foreground:
                case SubInspectorType.Background:
                case SubInspectorType.Gradient:
                    backForegroundContainer.mIsOpen = IsOpen;
                    return (XCDialog*)backForegroundContainer.Inspector;
                case SubInspectorType.Fog:
                    fogContainer.mIsOpen = IsOpen;
                    return (XCDialog*)fogContainer.Inspector;
                case SubInspectorType.Cloud:
                    cloudContainer.mIsOpen = IsOpen;
                    return (XCDialog*)cloudContainer.Inspector;
                case SubInspectorType.Location:
                    locationContainer.mIsOpen = IsOpen;
                    return (XCDialog*)locationContainer.Inspector;
                case SubInspectorType.HeliodonAnim:
                    heliodonAnimationContainer.mIsOpen = IsOpen;
                    return (XCDialog*)heliodonAnimationContainer.Inspector;
                case SubInspectorType.ReaffectMaterial:
                    reaffectMaterialContainer.mIsOpen = IsOpen;
                    return (XCDialog*)reaffectMaterialContainer.Inspector;
                case SubInspectorType.CreateObject:
                    createObjectContainer.mIsOpen = IsOpen;
                    return (XCDialog*)createObjectContainer.Inspector;
                case SubInspectorType.CreateShader:
                    createShaderContainer.mIsOpen = IsOpen;
                    return (XCDialog*)createShaderContainer.Inspector;
                case SubInspectorType.AnimationParameter:
                    animationParameterContainer.mIsOpen = IsOpen;
                    return (XCDialog*)animationParameterContainer.Inspector;
                case SubInspectorType.Dimension:
                    tmDimensionContainer.mIsOpen = IsOpen;
                    return (XCDialog*)tmDimensionContainer.Inspector;
                case SubInspectorType.LightCoordinates:
                    lightCoordinatesContainer.mIsOpen = IsOpen;
                    return (XCDialog*)lightCoordinatesContainer.Inspector;
                case SubInspectorType.Coordinate:
                    viewCoordinateContainer.mIsOpen = IsOpen;
                    return (XCDialog*)viewCoordinateContainer.Inspector;
                case SubInspectorType.Laser:
                    laserContainer.mIsOpen = IsOpen;
                    return (XCDialog*)laserContainer.Inspector;
                case SubInspectorType.InsertionBackground:
                case SubInspectorType.InsertionFacades:
                case SubInspectorType.Insertion2D:
                case SubInspectorType.InsertionRefine:
                    insertionContainer.mIsOpen = IsOpen;
                    return (XCDialog*)insertionContainer.Inspector;
                case SubInspectorType.GrassFallOffPicking:
                    grassFallOffPickingContainer.mIsOpen = IsOpen;
                    return (XCDialog*)grassFallOffPickingContainer.Inspector;
                default:
                    return null;
            }
        }
    }
}
