/*
 * Holds the display state of one batch render task as properties a UI can bind to, with enums for
 * its state, result, render type, naming rule, font style and view type. Most setters only store a
 * value. The mSelected, mChecked and mIndexPosition setters also push the change to the
 * WCBatchTaskMgr singleton, but only while _mInitialize is true. Update copies a whole task from
 * another instance with that gate closed, so incoming data is never echoed back to the manager. It
 * then derives mShowMagnifier, raises one PropertyChanged for all properties and opens the gate.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace BATCH_BatchWrapper
{
    public partial class WCBatchTaskData : INotifyPropertyChanged
    {
        public enum WEBatchTaskState
        {
            kRendered,
            kRunning,
            kWaiting,
            kNotToRender,
            kLoading,
        }
        public enum WEBatchTaskAction
        {
            kChangeNothing,
            kChangeAll,
        }
        /// <summary>
        /// Update shows the magnifier only for kSuccess and kWarning; kNotDefined and kError hide
        /// it.
        /// </summary>
        public enum WEBatchTaskResult
        {
            kNotDefined,
            kSuccess,
            kWarning,
            kError
        }
        public enum WEBatchTaskRenderType
        {
            kWhiteModel,
            kFast,
            kPhysical,
        }
        public enum WEBatchTaskNamingRules
        {
            kIndexed,
            kReplace,
        }

        /// <summary>
        /// The values are numbered explicitly, so reordering the members does not change the
        /// integer each one stands for.
        /// </summary>
        public enum WEFontColorAndStyle
        {
            eFontWhiteBold = 0,
            eFontWhite = 1,
            eFontBlackBold = 2,
            eFontBlack = 3,
            eFontGreyItalic = 4
        }

        /// <summary>
        /// WCBatchTaskMgr.AddAllViews casts this enum straight to the native
        /// XCAutoViewData.ETypeView, and a cast keeps the integer. So these numbers must match that
        /// type's values member for member, e.g. ePerspective arrives as 1.
        /// </summary>
        public enum WETypeView
        {
            eNoView = 0,
            ePerspective = 1,
            eParallel = 2,
            eAnimation = 3,
            eViewObject = 4,
            ePanoramaV2 = 5,
            eInsertion = 6
        }

        /// <summary>
        /// The setters do not raise this. Update raises it once with an empty property name, which
        /// binding listeners such as WPF treat as every property having changed.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        int _mID;
        bool _mSelected;
        string _mName;
        bool _mIsBold;
        WEFontColorAndStyle _mFontColorAndStyle;
        int _mParentID;
        bool _mExpanded;
        WEBatchTaskAction _mViewChangedWhat;
        WETypeView _mViewType;
        WEBatchTaskRenderType _mRenderType;
        WEBatchTaskState _mState;
        WEBatchTaskResult _mResult;
        WEBatchTaskNamingRules _mNamingRules;
        bool _mEnabled;
        bool _mChecked;
        int _mRenderTime;
        int _mIndex;
        int _mIndexPosition;
        string _mDate;
        string _mViewTypeString;
        string _mViewName;
        string _mOutputExtension;
        string _mOutputName;
        string _mOutputPath;
        string _mDocumentPath;
        string _mDocumentName;
        string _mDocumentFull;
        string _mOutputFileLocation;
        string _mReportMessage;
        /// <summary>
        /// Typed as ValueType, so any struct stored here is boxed and readers must cast it back to
        /// its real type.
        /// </summary>
        ValueType _mRenderTimeSpan;

        /// <summary>
        /// Gate for the setters that call the manager. It is false on a new instance, so nothing is
        /// forwarded until Update has run or mInitialize is set to true.
        /// </summary>
        bool _mInitialize;
        bool _mShowMagnifier;

        public int mID
        {
            get { return _mID; }
            set { _mID = value; }
        }
        public bool mSelected
        {
            get { return _mSelected; }
            set 
            { 
                _mSelected = value;
                if (_mInitialize)
                {
                    // The manager receives the task's own ID, so mID must already hold the right
                    // value when this setter runs with the gate open.
                    int lemID;
                    lemID = _mID;
                    // Passes the ID and new value on to the native AWS_BATCH_SelectBatchTask
                    // through the manager's inspector pointer.
                    WCBatchTaskMgr.Instance.SelectBatchTask(lemID, value);
                } 
            }
        }
        public string mName
        {
            get { return _mName; }
            set { _mName = value; }
        }
        public bool mIsBold
        {
            get { return _mIsBold; }
            set { _mIsBold = value; }
        }
        public WEFontColorAndStyle mFontColorAndStyle
        {
            get { return _mFontColorAndStyle; }
            set { _mFontColorAndStyle = value; }
        }
        public int mParentID
        {
            get { return _mParentID; }
            set { _mParentID = value; }
        }
        public bool mExpanded
        {
            get { return _mExpanded; }
            set { _mExpanded = value; }
        }
        public WEBatchTaskAction mViewChangedWhat
        {
            get { return _mViewChangedWhat; }
            set { _mViewChangedWhat = value; }
        }
        public WETypeView mViewType
        {
            get { return _mViewType; }
            set { _mViewType = value; }
        }
        public WEBatchTaskRenderType mRenderType
        {
            get { return _mRenderType; }
            set { _mRenderType = value; }
        }
        public WEBatchTaskState mState
        {
            get { return _mState; }
            set { _mState = value; }
        }
        public WEBatchTaskResult mResult
        {
            get { return _mResult; }
            set { _mResult = value; }
        }
        public WEBatchTaskNamingRules mNamingRules
        {
            get { return _mNamingRules; }
            set { _mNamingRules = value; }
        }
        public bool mEnabled
        {
            get { return _mEnabled; }
            set { _mEnabled = value; }
        }
        public bool mChecked
        {
            get { return _mChecked; }
            set 
            {
                _mChecked = value;

                // Works like mSelected: only an initialized instance reports the change, here to
                // the native CheckBatchTask call.
                if (_mInitialize)
                {
                    int lemID;
                    lemID = _mID;
                    WCBatchTaskMgr.Instance.CheckBatchTask(lemID, value);
                }
            }
        }
        public int mRenderTime
        {
            get { return _mRenderTime; }
            set { _mRenderTime = value; }
        }
        public int mIndex
        {
            get { return _mIndex; }
            set { _mIndex = value; }
        }
        public int mIndexPosition
        {
            get { return _mIndexPosition; }
            set 
            {
                _mIndexPosition = value;

                if (_mInitialize)
                {
                    // The manager gets the stored value plus one, e.g. setting 0 sends position 1.
                    // No ID is passed, so the native side decides which task moves.
                    WCBatchTaskMgr.Instance.ChangePosition(value + 1);
                    // After the move, raises the manager's UIRefresh event with an empty element
                    // name.
                    WCBatchTaskMgr.Instance.Refresh(string.Empty);
                }
            }
        }
        public string mDate
        {
            get { return _mDate; }
            set { _mDate = value; }
        }
        public string mViewTypeString
        {
            get { return _mViewTypeString; }
            set { _mViewTypeString = value; }
        }
        public string mViewName
        {
            get { return _mViewName; }
            set { _mViewName = value; }
        }
        public string mOutputExtension
        {
            get { return _mOutputExtension; }
            set { _mOutputExtension = value; }
        }
        public string mOutputName
        {
            get { return _mOutputName; }
            set { _mOutputName = value; }
        }
        public string mOutputPath
        {
            get { return _mOutputPath; }
            set { _mOutputPath = value; }
        }
        public string mDocumentPath
        {
            get { return _mDocumentPath; }
            set { _mDocumentPath = value; }
        }
        public string mDocumentName
        {
            get { return _mDocumentName; }
            set { _mDocumentName = value; }
        }
        public string mDocumentFull
        {
            get { return _mDocumentFull; }
            set { _mDocumentFull = value; }
        }
        public string mOutputFileLocation
        {
            get { return _mOutputFileLocation; }
            set { _mOutputFileLocation = value; }
        }
        public string mReportMessage
        {
            get { return _mReportMessage; }
            set { _mReportMessage = value; }
        }
        public ValueType mRenderTimeSpan
        {
            get { return _mRenderTimeSpan; }
            set { _mRenderTimeSpan = value; }
        }
        /// <summary>
        /// Public so callers can open or close the forwarding gate themselves, e.g. to set several
        /// properties without calling the manager.
        /// </summary>
        public bool mInitialize
        {
            get { return _mInitialize; }
            set 
            {
                _mInitialize = value;
            }
        }

        public bool mShowMagnifier
        {
            get { return _mShowMagnifier; }
            set { _mShowMagnifier = value; }
        }

        public void Update(WCBatchTaskData inData)
        {
            // The gate is closed first so that the mSelected, mChecked and mIndexPosition
            // assignments below only store values. Without it, copying one task would send a
            // select, a check, a position change and a Refresh back to the native side.
            _mInitialize = false;

            this.mID = inData.mID;
            this.mSelected = inData.mSelected;
            this.mName = inData.mName;
            this.mIsBold = inData.mIsBold;
            this.mFontColorAndStyle = inData.mFontColorAndStyle;
            this.mParentID = inData.mParentID;
            this.mExpanded = inData.mExpanded;
            this.mViewType = inData.mViewType;
            this.mRenderType = inData.mRenderType;
            this.mState = inData.mState;
            this.mResult = inData.mResult;
            this.mNamingRules = inData.mNamingRules;
            this.mEnabled = inData.mEnabled;
            this.mChecked = inData.mChecked;
            this.mRenderTime = inData.mRenderTime;
            this.mIndex = inData.mIndex;
            this.mIndexPosition = inData.mIndexPosition;
            this.mDate = inData.mDate;
            this.mViewTypeString = inData.mViewTypeString;
            this.mViewName = inData.mViewName;
            this.mOutputExtension = inData.mOutputExtension;
            this.mOutputName = inData.mOutputName;
            this.mOutputPath = inData.mOutputPath;
            this.mDocumentPath = inData.mDocumentPath;
            this.mDocumentName = inData.mDocumentName;
            this.mDocumentFull = inData.mDocumentFull;
            this.mOutputFileLocation = inData.mOutputFileLocation;
            this.mReportMessage = inData.mReportMessage;
            this.mRenderTimeSpan = inData.mRenderTimeSpan;


            // The magnifier flag is not copied from inData; it is recomputed from the result that
            // was just copied.
            if (mResult == WEBatchTaskResult.kSuccess || mResult == WEBatchTaskResult.kWarning)
            {
                mShowMagnifier = true;
            }
            else
            {
                mShowMagnifier = false;
            }

            string lString;
            lString = "";

            // A single notification with an empty name replaces one per property and tells
            // listeners to re-read everything.
            OnPropertyChanged(lString);
            // The gate is reopened even if this instance had never been initialized, so later user
            // edits are forwarded.
            _mInitialize = true;
        }

        // Create the OnPropertyChanged method to raise the event
        public void OnPropertyChanged(string info)
        {
            // The handler is read into a local once, so a subscriber removed between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler lHandler = PropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
