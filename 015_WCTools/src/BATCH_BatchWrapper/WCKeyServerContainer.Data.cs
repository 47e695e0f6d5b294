using System;

namespace BATCH_BatchWrapper
{
    public partial class WCKeyServerContainer
    {
        /// <summary>
        /// Keeps the native record, so ValidateChange writes back into it, and copies its address
        /// and port into Data.
        /// </summary>
        public override unsafe void ToManaged(XCKeyServerData* Source)
        {
            DataBase = Source;
            if (data == null)
            {
                data = new KeyServerData();
            }
            data.mIPPart1 = Source->mIPPart1;
            data.mIPPart2 = Source->mIPPart2;
            data.mIPPart3 = Source->mIPPart3;
            data.mIPPart4 = Source->mIPPart4;
            data.mPort = Source->mPort;
        }

        /// <summary>
        /// Writes the address and port of Data into the dialog's native record, which the next
        /// connection uses; false before the dialog has sent its record.
        /// </summary>
        public override bool ValidateChange(int Action)
        {
            unsafe
            {
                XCKeyServerData* lData = DataBase;
                if (lData == null || data == null)
                {
                    return false;
                }
                lData->mIPPart1 = data.mIPPart1;
                lData->mIPPart2 = data.mIPPart2;
                lData->mIPPart3 = data.mIPPart3;
                lData->mIPPart4 = data.mIPPart4;
                lData->mPort = data.mPort;
                return true;
            }
        }
    }
}
