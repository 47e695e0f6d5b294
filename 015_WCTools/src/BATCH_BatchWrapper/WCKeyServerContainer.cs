/*
 * KeyServerData holds a key server address as four separate uint parts plus a port. KeyServerBase
 * keeps two native pointers, to the key server dialog inspector and to an XCKeyServerData record,
 * next to a managed KeyServerData. Subclasses supply ToManaged and ValidateChange.
 * WCKeyServerContainer adds an open flag and connects to the key server through the stored
 * inspector pointer.
 */
using System;
using System.Xml.Serialization;

namespace BATCH_BatchWrapper
{
    /// <summary>
    /// The setters do not check ranges, so a part above 255 is stored as given.
    /// </summary>
    public class KeyServerData
    {
        uint _mIPPart1;
        uint _mIPPart2;
        uint _mIPPart3;
        uint _mIPPart4;
        uint _mPort;

        public uint mIPPart1
        {
            get { return _mIPPart1; }
            set { _mIPPart1 = value; }
        }
        public uint mIPPart2
        {
            get { return _mIPPart2; }
            set { _mIPPart2 = value; }
        }
        public uint mIPPart3
        {
            get { return _mIPPart3; }
            set { _mIPPart3 = value; }
        }
        public uint mIPPart4
        {
            get { return _mIPPart4; }
            set { _mIPPart4 = value; }
        }
        public uint mPort
        {
            get { return _mPort; }
            set { _mPort = value; }
        }
    }
    public abstract class KeyServerBase
    {
        unsafe XCKeyServerData* _mDataBase;
        unsafe WCKeyServerDialog* _mKeyServerDialogInspector;
        KeyServerData _mData;

        protected KeyServerData data
        {
            get { return _mData; }
            set { _mData = value; }
        }

        public virtual KeyServerData Data
        {
            get { return _mData; }
            set { _mData = value; }
        }
        public virtual unsafe void InitInspector(WCKeyServerDialog* Inspector, KeyServerData Data)
        {
            _mKeyServerDialogInspector = Inspector;
            // Assigns through the virtual Data property rather than the field, so a subclass
            // override of Data takes part in initialization.
            this.Data = Data;
        }

        public abstract unsafe void ToManaged(XCKeyServerData* Source);

        public unsafe XCKeyServerData* DataBase
        {
            get { return _mDataBase; }
            set { _mDataBase = value; }
        }

        public unsafe WCKeyServerDialog* Inspector
        {
            get { return _mKeyServerDialogInspector; }
            set { _mKeyServerDialogInspector = value; }
        }

        public abstract bool ValidateChange(int Action);
    }

    public partial class WCKeyServerContainer : KeyServerBase
     {
        bool _mIsOpen;

        /// <summary>
        /// Inspector is passed as stored, so it must be set through InitInspector or the Inspector
        /// property before this call.
        /// </summary>
        unsafe public bool ConnectToKeyServer(bool inManualSearch)
        {
           return CAW_KeyServerWrapper.RWConnectToKeyServer(Inspector, inManualSearch);
        }

        public bool mIsOpen
        {
            get { return _mIsOpen; }
            set { _mIsOpen = value; }
        }
        /// <summary>
        /// Only the getter is overridden and it reads the same field through the protected data
        /// property. The setter is inherited from KeyServerBase, so InitInspector can still assign
        /// Data.
        /// </summary>
        public override KeyServerData Data
        {
            get { return data; }
        }
    }

}
