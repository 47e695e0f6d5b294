/*
 * Links one LocationData object with a native XCLocationData pointer at DataBase and a
 * WCLocationDialog pointer at Inspector. InitInspector fills in the dialog pointer and the data
 * together. ToManaged, fed an XCLocationData pointer, and ValidateChange, given a
 * WELocationAction, are abstract and left for subclasses to implement.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
   //LocationContainerBase
   public abstract class LocationContainerBase //Renderer::LocationContainerBase
   {
      private LocationData _data; //Renderer::LocationData
      protected LocationData data { get { return _data; } set { _data = value; } }//Renderer::LocationContainerBase::_data
      
      /// <summary>
      /// Virtual with both accessors, so an override may replace the getter alone and keep this
      /// setter, which InitInspector uses to store the data.
      /// </summary>
      public virtual LocationData Data { get { return _data; } set { _data = value; } } //Renderer::LocationContainerBase::get_Data
      
      public abstract unsafe void ToManaged(XCLocationData* Source); //Renderer::LocationContainerBase::ToManaged
      
      /// <summary>
      /// The bool result is marshaled as one byte, 0 or 1, rather than a four-byte value.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public abstract bool ValidateChange(LocationData.WELocationAction Action); //Renderer::LocationContainerBase::ValidateChange
      
      private unsafe XCLocationData* _DataBase; //Renderer::XCLocationData
      public unsafe XCLocationData* DataBase { get { return _DataBase; } set { _DataBase = value; } }//Renderer::LocationContainerBase::_DataBase
      
      private unsafe WCLocationDialog* _Inspector; //Renderer::WCLocationDialog
      public unsafe WCLocationDialog* Inspector { get { return _Inspector; } set { _Inspector = value; } }//Renderer::LocationContainerBase::_Inspector
      
      public virtual unsafe void InitInspector(
			WCLocationDialog* Inspector, //Renderer::WCLocationDialog
			LocationData Data) //Renderer::LocationData
		{  //Renderer::LocationContainerBase::InitInspector
			this.Inspector = Inspector; //Renderer::LocationContainerBase::_Inspector
			this.Data = Data; //Renderer::LocationContainerBase::_data
		} //Renderer::LocationContainerBase::InitInspector
   } //Renderer::LocationContainerBase
} //Renderer
