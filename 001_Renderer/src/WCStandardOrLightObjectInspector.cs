/*
 * Connects a standard or light object's managed data with unmanaged pointers to its native data
 * and native inspector. InitInspector in the abstract base records the inspector and data, and
 * ToManaged and ValidateChange are left to subclasses. WCStandardOrLightObjectContainer also
 * creates a WCObjectBaseContainer and initializes it with the same data and the same inspector
 * address, reinterpreted as XCObjectSubInspector*. It then hooks that container's
 * UIUpdateInspector event to Update.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class StandardOrLightObjectEditorBase
	{
		private StandardOrLightObjectData objectData;
		protected StandardOrLightObjectData data
		{
			get
			{
				return objectData;
			}
			set
			{
				objectData = value;
			}
		}
		public virtual StandardOrLightObjectData Data
		{
			get
			{
				return objectData;
			}
			set
			{
				objectData = value;
			}
		}
		
		private unsafe XCStandardOrLightObjectData* dataBase;
		public unsafe XCStandardOrLightObjectData* DataBase
		{
			get
			{
				return dataBase;
			}
			set
			{
				dataBase = value;
			}
		}
		
		private unsafe WCStandardOrLightObjectInspector* inspector;
		public unsafe WCStandardOrLightObjectInspector* Inspector
		{
			get
			{
				return inspector;
			}
			set
			{
				inspector = value;
			}
		}
		
		public virtual unsafe void InitInspector(WCStandardOrLightObjectInspector *Inspector, StandardOrLightObjectData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCStandardOrLightObjectData *Source);
		
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);
	}
	
	public partial class WCStandardOrLightObjectContainer : StandardOrLightObjectEditorBase
	{
		private WCObjectBaseContainer objectContainer;
		/// <summary>
		/// The setter is public: if a different container is assigned later, the Update
		/// subscription stays on the one InitInspector created.
		/// </summary>
		public WCObjectBaseContainer ObjectContainer
		{
			get
			{
				return objectContainer;
			}
			set
			{
				objectContainer = value;
			}
		}
		
		public override StandardOrLightObjectData Data
		{
			get
			{
				return data;
			}
		}
		
		public override unsafe void InitInspector(WCStandardOrLightObjectInspector *Inspector, StandardOrLightObjectData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
			
			objectContainer = new WCObjectBaseContainer();
			((ObjectEditorBase)ObjectContainer).InitInspector((XCObjectSubInspector *)Inspector, Data);
			ObjectContainer.UIUpdateInspector += new ObjectUpdatableEditorBase.UpdateInspectorHandler(Update);
		}
	}
}
