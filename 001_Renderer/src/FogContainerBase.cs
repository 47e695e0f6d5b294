/*
 * Ties one FogData object to two native pointers: the XCFogData at DataBase and the WCFogDialog at
 * Inspector. InitInspector stores the dialog pointer and the data together. A concrete subclass
 * must supply ToManaged, which takes an XCFogData pointer, and ValidateChange, which answers yes
 * or no for a WEFogAction.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
   //FogContainerBase
   public abstract class FogContainerBase //Renderer::FogContainerBase
   {
      private FogData _data; //Renderer::FogData
      protected FogData data { get { return _data; } set { _data = value; } }//Renderer::FogContainerBase::_data
      
      /// <summary>
      /// This property is virtual, so a subclass can override one accessor alone. WCFogContainer's
      /// override replaces only get, so this setter is still the one that runs when InitInspector
      /// assigns Data.
      /// </summary>
      public virtual FogData Data { get { return _data; } set { _data = value; } } //Renderer::FogContainerBase::get_Data
      
      public abstract unsafe void ToManaged(XCFogData* Source); //Renderer::FogContainerBase::ToManaged
      
      /// <summary>
      /// Wherever the result is marshaled to native code, it becomes a single byte, 0 or 1, rather
      /// than a four-byte value.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public abstract bool ValidateChange(FogData.WEFogAction Action); //Renderer::FogContainerBase::ValidateChange
      
      private unsafe XCFogData* _DataBase; //Renderer::XCFogData
      public unsafe XCFogData* DataBase { get { return _DataBase; } set { _DataBase = value; } }//Renderer::FogContainerBase::_DataBase
      
      private unsafe WCFogDialog* _Inspector; //Renderer::WCFogDialog
      public unsafe WCFogDialog* Inspector { get { return _Inspector; } set { _Inspector = value; } }//Renderer::FogContainerBase::_Inspector
      
      public virtual unsafe void InitInspector(
			WCFogDialog* Inspector, //Renderer::WCFogDialog
			FogData Data) //Renderer::FogData
		{  //Renderer::FogContainerBase::InitInspector
			this.Inspector = Inspector; //Renderer::FogContainerBase::_Inspector
			this.Data = Data; //Renderer::FogContainerBase::_data
		} //Renderer::FogContainerBase::InitInspector
   } //Renderer::FogContainerBase
} //Renderer
