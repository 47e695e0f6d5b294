/*
 * Joins a plant object's managed data to unmanaged pointers for its native data and native
 * inspector. The abstract base stores the inspector and data in InitInspector, and subclasses
 * supply ToManaged and ValidateChange. WCPlantObjectContainer also builds a WCObjectBaseContainer,
 * initializes it with the same inspector address and data, and then routes its UIUpdateInspector
 * event to Update.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class PlantObjectEditorBase
	{
		private PlantObjectData plantData;
		protected PlantObjectData data
		{
			get
			{
				return plantData;
			}
			set
			{
				plantData = value;
			}
		}
		public virtual PlantObjectData Data
		{
			get
			{
				return plantData;
			}
			set
			{
				plantData = value;
			}
		}
		
		private unsafe XCPlantObjectData* dataBase;
		public unsafe XCPlantObjectData* DataBase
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
		
		private unsafe WCPlantObjectInspector* inspector;
		public unsafe WCPlantObjectInspector* Inspector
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
		
		public virtual unsafe void InitInspector(WCPlantObjectInspector *Inspector, PlantObjectData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCPlantObjectData *Source);
		
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);
	}
	
	public partial class WCPlantObjectContainer : PlantObjectEditorBase
	{
		private WCObjectBaseContainer objectContainer;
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
		
		public override PlantObjectData Data
		{
			get
			{
				return data;
			}
		}
		public override unsafe void InitInspector(WCPlantObjectInspector *Inspector, PlantObjectData Data) 
		{
			this.Inspector = Inspector;
			this.Data = Data;
			
			objectContainer = new WCObjectBaseContainer();
			((ObjectEditorBase)ObjectContainer).InitInspector((XCObjectSubInspector *)Inspector, Data);
			// The subscription comes after the inner InitInspector, so events raised during that
			// call do not reach Update; each newly created container gets exactly one
			// subscription.
			ObjectContainer.UIUpdateInspector += new ObjectUpdatableEditorBase.UpdateInspectorHandler(Update);
		}
	}
}
