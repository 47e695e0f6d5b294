/*
 * A single process-wide manager sits between the native batch inspector and the managed UI. In one
 * direction, methods that receive native XCBatchTaskData pointers convert them to WCBatchTaskData
 * and raise UI events. Each of those methods does nothing when no handler is subscribed. In the
 * other direction, methods such as Reset, Delete, ChangePosition, SelectBatchTask and
 * CheckBatchTask pass the WCBTInspector pointer held by the instance to AB_BatchTaskWrapper
 * functions.
 */
using System.Xml.Serialization;

namespace BATCH_BatchWrapper
{
    public partial class WCBatchTaskMgr
    {
        /// <summary>
        /// Sent with RefreshBatchTaskData so the UI handler knows what kind of change the converted
        /// task carries.
        /// </summary>
        public enum WEBatchManagerMsg
        {
            kNewElement,
            kElementDeleted,
            kElementChanged,
            kElementSelected,
            kElementUnSelected,
            kIndexOfElementChanged,
            kNameChanged,
            kExtensionChanged,
            kOutputPathChanged,
            kNamingRulesChanged,
            kStatusChanged,
            kPreviewChanged,
            kProgressMessageChanged,
        }

        /// <summary>
        /// Created eagerly by the static initializer, before the class is first used; Instance
        /// always returns this same object.
        /// </summary>
        static private WCBatchTaskMgr instance = new WCBatchTaskMgr();

        /// <summary>
        /// Native inspector pointer passed to every AB_BatchTaskWrapper call in this class.
        /// </summary>
        private unsafe WCBatchTaskInspector* WCBTInspector;

        public delegate void ResetBatchTaskDataHandler();
        public delegate void AddBatchTaskDataHandler(WCBatchTaskData WCData);
        public delegate void EndBatchTaskDataHandler();
        public delegate void RefreshHandler(string ElementName);
        public delegate void RefreshBatchTaskDataHandler(WEBatchManagerMsg inMsg, WCBatchTaskData WCData);
        public delegate void SendContainsStringHandler(string ElementName);
        public delegate void SendProgressionHandler(RenderProgress inProgressInfos);


        public event ResetBatchTaskDataHandler UIResetBatchTaskData;
        public event AddBatchTaskDataHandler UIAddBatchTaskData;
        public event EndBatchTaskDataHandler UIEndBatchTaskData;
        public event RefreshHandler UIRefresh;
        public event RefreshBatchTaskDataHandler UIRefreshBatchTaskData;
        public event SendContainsStringHandler UISendContainsString;
        public event SendProgressionHandler UISendProgression;


        public void ResetBatchTaskData()
        {
            if (UIResetBatchTaskData != null)
            {
                UIResetBatchTaskData();
            }
        }
        public unsafe void AddBatchTaskData(
            AB_BatchTaskWrapper.XCBatchTaskData* inData)
        {
            // The conversion runs even when no handler is attached, so the native data is read in
            // either case.
            WCBatchTaskData lWCData = WCBatchTaskData.ConvertXCBatchTaskDataToWC(inData);

            if (UIAddBatchTaskData != null)
            {
                UIAddBatchTaskData(lWCData);
            }
        }
        public void EndBatchTaskData()
        {
            if (UIEndBatchTaskData != null)
            {
                UIEndBatchTaskData();
            }
        }

        /// <summary>
        /// This overload asks the native inspector to refresh. The string overload below only
        /// raises UIRefresh, and WCBatchTaskData.mIndexPosition uses that one.
        /// </summary>
        unsafe public void Refresh()
        {
            AB_BatchTaskWrapper.AWS_BATCH_Refresh(WCBTInspector);
        }

        public void Refresh(string ElementName)
        {
            if (UIRefresh != null)
            {
                UIRefresh(ElementName);
            }
        }

        public unsafe void RefreshBatchTaskData(
            WEBatchManagerMsg inMsg,
            AB_BatchTaskWrapper.XCBatchTaskData* inData)
        {
            WCBatchTaskData lWCData = WCBatchTaskData.ConvertXCBatchTaskDataToWC(inData);

            if (UIRefreshBatchTaskData != null)
            {
                UIRefreshBatchTaskData(inMsg, lWCData);
            }
        }



        public void SendContainsString(string ElementName)
        {
            if (UISendContainsString != null)
            {
                UISendContainsString(ElementName);
            }
        }
        public void SendProgression(RenderProgress inProgressInfos)
        {
            if (UISendProgression != null)
            {
                UISendProgression(inProgressInfos);
            }
        }

        /// <summary>
        /// Resets the native batch state; ResetBatchTaskData above only raises the UI event.
        /// </summary>
        unsafe public void Reset()
        {
            AB_BatchTaskWrapper.AWS_BATCH_Reset(WCBTInspector);
        }
        unsafe public void ChangePosition(int Value)
        {
            // The cast to uint is unchecked, so callers are expected to pass a non-negative
            // position; mIndexPosition passes its index plus one.
            AB_BatchTaskWrapper.AWS_BATCH_ChangePosition(WCBTInspector, (uint)Value);
        }

        unsafe public void Delete()
        {
            AB_BatchTaskWrapper.AWS_BATCH_Delete(WCBTInspector);
        }
        unsafe public void AddAllViews(
            WCBatchTaskData.WETypeView inspectorKind)
        {
            // ABW_GetApplication is called twice, once to get the DLL container and once to get
            // the resources. The view kind is cast by its integer value to the native enum.
            AB_BatchTaskWrapper.AWS_BATCH_AddAllViews(WCBTInspector,
                AB_BatchTaskWrapper.ABW_Application_GetDLLContainerOfBatch(AB_BatchTaskWrapper.ABW_GetApplication()),
                AB_BatchTaskWrapper.ABW_Application_GetDLLResources(AB_BatchTaskWrapper.ABW_GetApplication()), (Melravan.Alhena.XCAutoViewData.ETypeView)inspectorKind);
        }

        unsafe public bool IsHomogeneousSelection()
        {
            return AB_BatchTaskWrapper.IsSelectionHomogeneous(WCBTInspector);
        }

        /// <summary>
        /// Called by the WCBatchTaskData.mSelected setter when its gate is open.
        /// </summary>
        unsafe public void SelectBatchTask(
            int ID, bool Value)
        {
            AB_BatchTaskWrapper.AWS_BATCH_SelectBatchTask(WCBTInspector, ID, Value);
        }
        unsafe public void CheckBatchTask(
            int ID, bool Value)
        {
            AB_BatchTaskWrapper.AWS_BATCH_CheckBatchTask(WCBTInspector, ID, Value);
        }
        unsafe public void ChangeNamingRules(
            WCBatchTaskData.WEBatchTaskNamingRules A_0)
        {
            // Casts by integer value, so kIndexed and kReplace must keep the same numbers as the
            // native ENamingRules.
            AB_BatchTaskWrapper.AWS_BATCH_ChangeNamingRules(WCBTInspector, (AB_BatchTaskWrapper.XCBatchEnum.ENamingRules)(A_0));
        }

        public static WCBatchTaskMgr Instance
        {
            get { return instance; }
        }
    }
}
