/*
 * Holds the settings of an object-creation dialog as plain settable properties: a selection mode,
 * layer and light lists with their chosen indexes, the object type and placement, a name, a file
 * path, and flags for OK, cancel and internal objects.
 */
namespace Renderer
{
    using System.Collections;

    public class CreateObjectData
    {
        public WESelectionMode mCurrentMode { get; set; }

        public ArrayList mLayerList { get; set; }

        /// <summary>
        /// Nothing here checks this index against the count of mLayerList.
        /// </summary>
        public int mLayerListIndex { get; set; }

        public ArrayList mLightList { get; set; }

        public int mLightListIndex { get; set; }

        /// <summary>
        /// Typed as the WEObjectType enum rather than an int, despite the ListIndex name.
        /// </summary>
        public Document.WEObjectType mObjectTypeListIndex { get; set; }

        public ArrayList mObjectTypeList { get; set; }

        public Document.WEObjectPlacement mObjectPlacement { get; set; }

        public string mCurrentName { get; set; }

        public string mFilePath { get; set; }

        public bool mOkState { get; set; }

        public bool mCancelState { get; set; }

        public bool mIsInternalObject { get; set; }

        public enum WESelectionMode
        {
            eTriangle,
            ePlane,
            eAllParallelPlane,
            eObject,
            ePolygonsWithSameMaterial,
            eBorderingPolygons,
            // No mode: what the main program shows before the engine sends its data.
            eNone
        }
    }
}
