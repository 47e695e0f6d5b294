/*
 * Copies one native batch task record into a new managed WCBatchTaskData, field by field. Numbers
 * and flags are copied directly, native enum codes are cast to the managed enums, native text
 * buffers become strings, and the span becomes a TimeSpan. The magnifier flag is then derived from
 * the copied result before the record is marked initialized.
 */
using System;

namespace BATCH_BatchWrapper
{
    public partial class WCBatchTaskData
    {
        /// <summary>
        /// Builds the managed record of a native task. The record is initialized at the end, so
        /// that later changes of mSelected, mChecked and mIndexPosition reach the native side.
        /// </summary>
        public static unsafe WCBatchTaskData ConvertXCBatchTaskDataToWC(AB_BatchTaskWrapper.XCBatchTaskData* inData)
        {
            // inData must point to a valid native record; nothing here checks it before the fields
            // are read.
            WCBatchTaskData lWCData = new WCBatchTaskData();

            lWCData.mID = inData->mID;
            lWCData.mSelected = inData->mSelected;
            // new string(char*) copies characters up to the first null, so each native text buffer
            // must be null-terminated; an empty buffer gives an empty string.
            lWCData.mName = new string(inData->mName);
            lWCData.mIsBold = inData->mIsBold;
            // The casts keep the native integer as it is: a code with no matching member stays an
            // unnamed enum value rather than being rejected.
            lWCData.mFontColorAndStyle = (WEFontColorAndStyle)inData->mFontColorAndStyle;
            lWCData.mParentID = inData->mParentID;
            lWCData.mExpanded = inData->mExpanded;
            lWCData.mViewChangedWhat = (WEBatchTaskAction)inData->mViewChangedWhat;
            lWCData.mViewType = (WETypeView)inData->mViewType;
            lWCData.mRenderType = (WEBatchTaskRenderType)inData->mRenderType;
            lWCData.mState = (WEBatchTaskState)inData->mState;
            lWCData.mResult = (WEBatchTaskResult)inData->mResult;
            lWCData.mNamingRules = (WEBatchTaskNamingRules)inData->mNamingRules;
            lWCData.mEnabled = inData->mEnabled;
            lWCData.mChecked = inData->mChecked;
            lWCData.mRenderTime = inData->mRenderTime;
            lWCData.mIndex = inData->mIndex;
            lWCData.mIndexPosition = inData->mIndexPosition;
            lWCData.mDate = new string(inData->mDate);
            lWCData.mViewTypeString = new string(inData->mViewTypeString);
            lWCData.mViewName = new string(inData->mViewName);
            lWCData.mOutputExtension = new string(inData->mOutputExtension);
            lWCData.mOutputName = new string(inData->mOutputName);
            lWCData.mOutputPath = new string(inData->mOutputPath);
            lWCData.mDocumentPath = new string(inData->mDocumentPath);
            lWCData.mDocumentName = new string(inData->mDocumentName);
            lWCData.mDocumentFull = new string(inData->mDocumentFull);
            lWCData.mOutputFileLocation = new string(inData->mOutputFileLocation);
            lWCData.mReportMessage = new string(inData->mReportMessage);
            // TimeSpan(long) reads the value as ticks of 100 nanoseconds, so a native value of
            // 10,000,000 gives one second.
            lWCData.mRenderTimeSpan = new TimeSpan(inData->mRenderTimeSpan);

            // Same rule as Update: only successful or warning results show the magnifier.
            lWCData.mShowMagnifier = lWCData.mResult == WEBatchTaskResult.kSuccess || lWCData.mResult == WEBatchTaskResult.kWarning;
            lWCData.mInitialize = true;

            return lWCData;
        }
    }
}
