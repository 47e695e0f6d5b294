/*
 * Keeps a key server's address and port as managed values and links them to a native dialog.
 * KeyServerData holds five uint values. KeyServerInspectorBase holds one such object and two raw
 * pointers, and InitInspector sets the dialog pointer and the data. WCKeyServerContainer adds an
 * open flag and passes connection requests to FormsCPP with the stored dialog pointer.
 */
using System.Runtime.InteropServices;
using Renderer;

namespace Renderer
{
	public class KeyServerData
	{
		/// <summary>
		/// Each address part is a full uint, so nothing here limits it to the 0-255 range of an
		/// octet, and the port is not held to 16 bits either.
		/// </summary>
		private uint ipPart1;
		private uint ipPart2;
		private uint ipPart3;
		private uint ipPart4;
		private uint port;

		public uint mIPPart1
		{
			get { return ipPart1; }
			set { ipPart1 = value; }
		}

		public uint mIPPart2
		{
			get { return ipPart2; }
			set { ipPart2 = value; }
		}

		public uint mIPPart3
		{
			get { return ipPart3; }
			set { ipPart3 = value; }
		}

		public uint mIPPart4
		{
			get { return ipPart4; }
			set { ipPart4 = value; }
		}

		public uint mPort
		{
			get { return port; }
			set { port = value; }
		}
	};

	public abstract class KeyServerInspectorBase
    {
        private KeyServerData dataObject;
        private unsafe XCKeyServerData* dataBasePointer;
        private unsafe WCKeyServerDialog* inspectorPointer;

		protected KeyServerData data
		{
			get { return dataObject; }
			set { dataObject = value; }
		}

		public virtual KeyServerData Data
		{
            get { return dataObject; }
            set { dataObject = value; }
		}

        public unsafe XCKeyServerData* DataBase
        {
            get { return dataBasePointer; }
            set { dataBasePointer = value; }
        }

        public unsafe WCKeyServerDialog* Inspector
	    {
		    get { return inspectorPointer; }
		    set { inspectorPointer = value; }
	    }

		/// <summary>
		/// Assigns through the virtual Data property, so an override's setter runs. DataBase is
		/// left as it was and has to be set on its own.
		/// </summary>
		public virtual unsafe void InitInspector(WCKeyServerDialog* Inspector, KeyServerData Data)
		{
			inspectorPointer = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCKeyServerData* Source);

		/// <summary>
		/// The action code is a plain int, not an enum as in the other inspectors, so any int value
		/// passes the type check.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(int Action);
	};

	public partial class WCKeyServerContainer : KeyServerInspectorBase
    {
        private bool isOpen;

        public bool mIsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isOpen; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isOpen = value; }
        }

        public override KeyServerData Data
        {
            get { return data; }
        }

		/// <summary>
		/// Reinterprets the WC dialog pointer as an XC dialog pointer with no conversion, so
		/// Inspector must already hold a value from InitInspector. The U1 attributes marshal both
		/// bools as single bytes.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ConnectToKeyServer([MarshalAs(UnmanagedType.U1)]bool inManualSearch)
		{
			return FormsCPP.ConnectKeyServerDialog((XCKeyServerDialog*)(this.Inspector), inManualSearch);
		}
    };
}
