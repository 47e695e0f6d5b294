/*
 * Abstract editor bases that pair a managed ObjectBaseData record with two native pointers, one to
 * object data and one to a sub-inspector. A subclass fills the record from native data in
 * ToManaged and answers ValidateChange for each requested action. InitInspector stores the
 * inspector and the record. The updatable variant keeps a callback list that UpdateInspector fires
 * with the stored DataBase pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Renderer
{
	public abstract class ObjectEditorBase
	{
		/// <summary>
		/// The protected data property and the public virtual Data property both read and write
		/// this one field, so either path sees the same record.
		/// </summary>
		private ObjectBaseData currentData;
		private unsafe XCObjectDataBase* dataBase;
		private unsafe XCObjectSubInspector* inspector;
		
		public abstract unsafe void ToManaged(XCObjectDataBase* Source);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);
		
		protected ObjectBaseData data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public virtual ObjectBaseData Data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public unsafe XCObjectDataBase* DataBase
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
		
		public unsafe XCObjectSubInspector* Inspector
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
		
		/// <summary>
		/// Assigns through this.Data, so a subclass override is reached; when an override declares
		/// only a getter, the base setter still runs. DataBase is left unchanged here.
		/// </summary>
		public virtual unsafe void InitInspector(XCObjectSubInspector* Inspector, ObjectBaseData Data)
		{
			inspector = Inspector;
			this.Data = Data;
		}
	}
	
	public abstract class ObjectUpdatableEditorBase : ObjectEditorBase
	{
		public unsafe delegate void UpdateInspectorHandler(XCObjectDataBase* Data);
		
		private ObjectUpdatableEditorBase.UpdateInspectorHandler updateInspectorHandler;
		
		
		public event ObjectUpdatableEditorBase.UpdateInspectorHandler UIUpdateInspector
		{
			// Synchronized add and remove lock the instance, so concurrent subscribes and
			// unsubscribes can't drop each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				updateInspectorHandler = (ObjectUpdatableEditorBase.UpdateInspectorHandler)Delegate.Combine(updateInspectorHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				updateInspectorHandler = (ObjectUpdatableEditorBase.UpdateInspectorHandler)Delegate.Remove(updateInspectorHandler, value);
			}
		}
		
		[SpecialName]
		protected unsafe void raise_UIUpdateInspector(XCObjectDataBase* value0)
		{
			// Copying the delegate to a local first means an unsubscribe on another thread can't
			// make it null between the check and the call.
			ObjectUpdatableEditorBase.UpdateInspectorHandler uIUpdateInspectorHandler = updateInspectorHandler;
			uIUpdateInspectorHandler?.Invoke(value0);
		}
		
		/// <summary>
		/// With no subscribers this does nothing; otherwise each one gets DataBase, which is null
		/// if it was never set.
		/// </summary>
		public virtual unsafe void UpdateInspector()
		{
			XCObjectDataBase* data = DataBase;
			ObjectUpdatableEditorBase.UpdateInspectorHandler uIUpdateInspectorHandler = updateInspectorHandler;
			uIUpdateInspectorHandler?.Invoke(data);
		}
	}
}
